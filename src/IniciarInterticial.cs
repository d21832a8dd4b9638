/*
 * Holds two Inspector fields, Comprobador and Cadencia, and its Start does nothing.
 */
using UnityEngine;

public class IniciarInterticial : MonoBehaviour {
    public bool Comprobador;
    public float Cadencia;

    void Start(){
        
    }
}
