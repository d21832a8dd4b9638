/*
 * Moves a helicopter object. Helicoptero makes it descend along its local down axis for Tiempo
 * seconds, and SinMuniciones backs it along local −Z and then deactivates it.
 */
using UnityEngine;

public class MovimientoApache : MonoBehaviour
{
    public float Velocidad;
    public float Tiempo;
    
    public bool Comprobator1, Comprobator2;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (Comprobator1 == true)
        {
            transform.Translate(new Vector3(0, -1, 0) * Time.deltaTime * Velocidad);
            // Scheduled on every fixed step while descending; the first call, Tiempo seconds after
            // descent began, stops it.
            Invoke("Paralize", Tiempo);
    
        }
       if (Comprobator2 == true) 
            {
            transform.Translate(new Vector3(0, 0, -1) * Time.deltaTime * Velocidad);
            Invoke("Desactivar", Tiempo);
            
        }
    }
    void Paralize()
    {
        Comprobator1 = false;
    }

    public void Helicoptero()
    {
        Comprobator1 = true;
    }
    public void SinMuniciones()
    {
        Comprobator2 = true;
        Invoke("Desactivar", Tiempo);
    }

    void Desactivar()
    {
        Comprobator2 = false;
        this.gameObject.SetActive(false);
    }


}
