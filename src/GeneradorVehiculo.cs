/*
 * Lets a button activate a prepared vehicle object in exchange for the Administrador's support
 * points, keeping the button usable only while those points cover Costo.
 */
using UnityEngine;
using UnityEngine.UI;
public class GeneradorVehiculo : MonoBehaviour
{
    public Administrador Admin;
    public GameObject Vehiculo;
    public int Costo;
    public Button Boton;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Admin.PuntosDeSoporte >= Costo)
            Boton.interactable = true;
        else
            Boton.interactable = false;
    }

    public void GenerarVehiculo()
    {
        // Update refreshes the button only once per frame, so the cost is checked again before
        // paying.
        if (Admin.PuntosDeSoporte >= Costo)
        {
            Vehiculo.SetActive(true);
            Admin.DescuentoSoporte(Costo);
        }
    }
}
