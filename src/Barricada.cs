/*
 * Spends Costo support points once to activate the barricade and lock the support button. Later
 * calls do nothing because Creado stays true, and with too few points nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Barricada : MonoBehaviour {
    public GameObject barricada;
    public Administrador admin;
    public int Costo;
    public bool Creado;
    public Button BotonSoporte;
    void Start(){
        Creado = false;
    }
    void Update(){
        
    }
    public void GenerarBarricada(){
        if(admin.PuntosDeSoporte >= Costo ){
            if(Creado==false){
                barricada.SetActive(true);
                admin.DescuentoSoporte(Costo);
                Creado = true;
                BotonSoporte.interactable = false;
            }
        }
    }
}
