/*
 * Daño plays a hit trigger and lowers Salud by one; at zero or below, Update disables the collider
 * and sets the Destruido flag.
 */
using UnityEngine;

public class Bloqueo : MonoBehaviour {
    Animator  Anim;
    public int Salud;
    public float TiempoDestruccion;
    public Collider2D Colisionador;
    void Start(){
        Anim = GetComponent<Animator>();
    }
    public void Daño(){
        Anim.SetTrigger("Daño");
        Salud -= 1;
    }
    void Update(){
        if(Salud <= 0){
            Colisionador.enabled = false;
            Anim.SetBool("Destruido",true);
        }
    }
}
