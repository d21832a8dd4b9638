using UnityEngine;

public class Pausa : MonoBehaviour
{
    public Animator Anim;
    public GameObject BotonComienzo;
    // Start is called before the first frame update
    void Start()
    {
       // The scene opens frozen; gameplay only runs once Comenzar or ReanudarT sets the time scale
       // back to 1.
       Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Detener el Tiempo
    public void DetenerT()
    {
       Time.timeScale = 0;
    }

    //Reanuda el Tiempo
    public void ReanudarT()
    {
       Time.timeScale = 1;
    }
    
    /// <summary>
    /// Fires the start animation, unfreezes time and hides the start button.
    /// </summary>
    public void Comenzar()
    {
        Anim.SetTrigger("Comienzo");
        Time.timeScale = 1;
        BotonComienzo.SetActive(false);
    }
}
