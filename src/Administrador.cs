/*
 * Holds the player's resources and support points and mirrors both into two Text labels. Awake
 * loads saved progress and takes the support points from it, while resources start from the
 * Inspector value.
 */
using UnityEngine;
using UnityEngine.UI;
public class Administrador : MonoBehaviour {
    public int recursos;
    public Text fondos;
    public int PuntosDeSoporte;
    public Text PuntosS;

    public SaveLoad SaveLoadScript;

    void Awake(){
        SaveLoadScript.Load();
        PuntosDeSoporte = SaveLoadScript.Progress.SupporPoints;
        ActualizacionRecursos();
    }
    void Update(){
        
    }
    public void Descuento(int descuento){
        recursos -= descuento;
        ActualizacionRecursos();
    }
    private void ActualizacionRecursos(){
        fondos.text = recursos.ToString();
        PuntosS.text = PuntosDeSoporte.ToString();
    }
    public void aumento(int aumento){
        recursos += aumento;
        ActualizacionRecursos();
    }
    public void Press(){
        recursos += 1;
        ActualizacionRecursos();
    }
    /// <summary>
    /// Puntos and Recompensa change support points without refreshing the labels, so the display
    /// keeps the old value until another method here calls ActualizacionRecursos.
    /// </summary>
    public void Puntos(){
        PuntosDeSoporte += 150;
    }
    public void DescuentoSoporte(int valor){
        PuntosDeSoporte -= valor;
        ActualizacionRecursos();
    }
    public void Recompensa(){
        PuntosDeSoporte += 50;
    }
}
