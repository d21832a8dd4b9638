/*
 * Switches a panel of navigation buttons between a base view and four zone views. Each of Btn1 to
 * Btn4 locks its own zone button and unlocks the other three zone buttons plus the base and
 * support buttons. It then shows only the matching object from both the Boton set and the Boton
 * Support set. Base does the reverse: it locks the base and support buttons, unlocks all four zone
 * buttons and hides all eight objects. Start puts the base and support buttons into that same
 * locked state, so the panel begins as if Base had been pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdminBotones : MonoBehaviour {
    /// <summary>
    /// One object per zone; after any Btn or Base call at most one of these four is active.
    /// </summary>
    public GameObject Boton1;
    public GameObject Boton2;
    public GameObject Boton3;
    public GameObject Boton4;

    public Button BotonBase;
    public Button BotonZona1;
    public Button BotonZona2;
    public Button BotonZona3;
    public Button BotonZona4;
    public Button BotonDeSoporte;
    public Animator BotonDeSoporteAnim;



    public GameObject Boton1Support;
    public GameObject Boton2Support;
    public GameObject Boton3Support;
    public GameObject Boton4Support;
    
    /// <summary>
    /// Only the base and support buttons are set here; the zone buttons and the eight objects keep
    /// the state the scene gives them until a button method runs.
    /// </summary>
    void Start(){
        BotonBase.interactable = false;
        BotonDeSoporte.interactable = false;
    }
    /// <summary>
    /// The support button becomes usable only while a zone is selected. Btn2, Btn3 and Btn4 repeat
    /// this pattern for their own index.
    /// </summary>
    public void Btn1(){
        BotonBase.interactable = true;
        BotonZona1.interactable = false;
        BotonZona2.interactable = true;
        BotonZona3.interactable = true;
        BotonZona4.interactable = true;
        BotonDeSoporte.interactable = true;
        Boton1.SetActive(true);
        Boton2.SetActive(false);
        Boton3.SetActive(false);
        Boton4.SetActive(false);

        Boton1Support.SetActive(true);
        Boton2Support.SetActive(false);
        Boton3Support.SetActive(false);
        Boton4Support.SetActive(false);
    }
    public void Btn2(){
        BotonBase.interactable = true;
        BotonZona1.interactable = true;
        BotonZona2.interactable = false;
        BotonZona3.interactable = true;
        BotonZona4.interactable = true;
        BotonDeSoporte.interactable = true;
        Boton1.SetActive(false);
        Boton2.SetActive(true);
        Boton3.SetActive(false);
        Boton4.SetActive(false);

        Boton1Support.SetActive(false);
        Boton2Support.SetActive(true);
        Boton3Support.SetActive(false);
        Boton4Support.SetActive(false);
    }
    public void Btn3(){
        BotonBase.interactable = true;
        BotonZona1.interactable = true;
        BotonZona2.interactable = true;
        BotonZona3.interactable = false;
        BotonZona4.interactable = true;
        BotonDeSoporte.interactable = true;
        Boton1.SetActive(false);
        Boton2.SetActive(false);
        Boton3.SetActive(true);
        Boton4.SetActive(false);

        Boton1Support.SetActive(false);
        Boton2Support.SetActive(false);
        Boton3Support.SetActive(true);
        Boton4Support.SetActive(false);
    }
    public void Btn4(){
        BotonBase.interactable = true;
        BotonZona1.interactable = true;
        BotonZona2.interactable = true;
        BotonZona3.interactable = true;
        BotonZona4.interactable = false;
        BotonDeSoporte.interactable = true;
        Boton1.SetActive(false);
        Boton2.SetActive(false);
        Boton3.SetActive(false);
        Boton4.SetActive(true);

        Boton1Support.SetActive(false);
        Boton2Support.SetActive(false);
        Boton3Support.SetActive(false);
        Boton4Support.SetActive(true);
    }
    public void Base(){
        // The Active trigger is sent only when layer 0 of the support button's animator is
        // currently in the Active2 state; in any other state no trigger fires.
        if (BotonDeSoporteAnim.GetCurrentAnimatorStateInfo(0).IsName("Active2")){
        BotonDeSoporteAnim.SetTrigger("Active");
        }
        BotonBase.interactable = false;
        BotonZona1.interactable = true;
        BotonZona2.interactable = true;
        BotonZona3.interactable = true;
        BotonZona4.interactable = true;
        BotonDeSoporte.interactable = false;
        Boton1.SetActive(false);
        Boton2.SetActive(false);
        Boton3.SetActive(false);
        Boton4.SetActive(false);

        Boton1Support.SetActive(false);
        Boton2Support.SetActive(false);
        Boton3Support.SetActive(false);
        Boton4Support.SetActive(false);
    }
}
