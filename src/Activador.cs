using UnityEngine;

public class Activador : MonoBehaviour
{
    Soldado soldadoScript;
    public int Puntacion;
    
    void Start() {
        // soldadoScript stays null when no object is tagged Player.
        GameObject PlayerObgect = GameObject.FindGameObjectWithTag("Player");
        if(PlayerObgect != null){
            soldadoScript=PlayerObgect.GetComponent<Soldado>();
        }
    }
    void OnTriggerEnter2D(Collider2D Colision){
        
    }

    void OnTriggerExit2D(Collider2D colision){
        
    }
}
