/*
 * Drives a tank object with an Animator. Tanque moves it forward for Tiempo seconds, after which
 * Paralize stops it and sets Quieto. SinMuniciones reverses it and deactivates it after Tiempo.
 */
using UnityEngine;

public class MovimientoTanque : MonoBehaviour
{
    public float Velocidad;
    public float Tiempo;
    /// <summary>
    /// Comprobator2B lets Desactivar run only once until Tanque sets it true again.
    /// </summary>
    public bool   Comprobator1, Comprobator2, Comprobator1B, Comprobator2B;
    Animator Anim;
    void Awake()
    {
        Anim = GetComponent<Animator>();
        Comprobator1B = true;
        Comprobator2B = true;
    }

    void FixedUpdate()
    {
        if (Comprobator1 == true) 
        {
            transform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * Velocidad);
            Anim.SetBool("Quieto", false);
            Comprobator1B = false;
            Invoke("Paralize", Tiempo);
        }
        if (Comprobator2 == true)
        {
            transform.Translate(new Vector3(0, 0, -1) * Time.deltaTime * Velocidad);
            Anim.SetBool("Quieto", false);

            if (Comprobator2B == true)
            {
                // Queued on every fixed step while reversing, alongside the call from
                // SinMuniciones; Desactivar's guard lets only the first one act.
                Invoke("Desactivar", Tiempo);
            }

        }
    }
    void Paralize()
    {
        Comprobator1 = false;
        Anim.SetBool("Quieto",true);
    }

    public void Tanque()
    {
        Comprobator1 = true;
        Comprobator2B = true;
    }
    public void SinMuniciones()
    {
        Comprobator2 = true;
        Anim.SetBool("Quieto", true);
        Invoke("Desactivar", Tiempo);
    }

    void Desactivar()
    {
        if (Comprobator2B == true)
        {
            Comprobator2 = false;
            // Leaves Comprobator1 true, so when the object is active again the tank drives forward
            // without a Tanque call.
            Comprobator1 = true;
            Comprobator1B = true;
            Comprobator2B = true;
            print("numer");
            Comprobator2B = false;
            this.gameObject.SetActive(false);
        }
       

    }
}
