/*
 * Press fires the Active trigger on the assigned Animator and does nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimacionBoton : MonoBehaviour {
    public Animator Anim;
    void Start(){
        
    }
    public void Press(){
        Anim.SetTrigger("Active");
    }

}
