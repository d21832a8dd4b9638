/*
 * Finds the object tagged Player at start and keeps its Soldado component when one exists; both 2D
 * trigger handlers are empty.
 */
using UnityEngine;

public class Activador : MonoBehaviour
{
    Soldado soldadoScript;
    public int Puntacion;
    
    void Start() {
        GameObject PlayerObject = GameObject.FindGameObjectWithTag("Player");
        if(PlayerObject != null){
            soldadoScript=PlayerObject.GetComponent<Soldado>();
        }
    }
    void OnTriggerEnter2D(Collider2D Colision){
        
    }

    void OnTriggerExit2D(Collider2D colision){
        
    }
}
