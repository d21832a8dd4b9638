/*
 * Passes a click on to Arsenal.SeleccionArmaSoldado, using this button's IDArma as the weapon
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArsenalBoton : MonoBehaviour {
    public int IDArma;
    public Arsenal ArsenalScript;
    void Start () {
        
    }
    public void SeleccionArmaSoldado(){
        ArsenalScript.SeleccionArmaSoldado(IDArma);
    }
}
