/*
 * Two-slot version of the paid soldier spawner. Update enables the button only while the
 * Administrador's recursos covers costo. Generar, scheduled by Pulsacion, places one random prefab
 * in the first free slot and tags its Soldado with the slot number and NombreGenerador.
 * MuerteSoldado, called with that number, frees the slot and sets permitido true again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Generador3 : MonoBehaviour
{
    public Transform lugar1, lugar2;
    public bool Comprobador1, Comprobador2;
    public Button Boton;
    public int valor;
    public GameObject[] soldado;
    public int costo;
    public GameObject administrador;
    public bool permitido;
    public int tiempo;
    private Administrador admin;
    private GameObject soldadof;
    private Soldado SoldadoScript;
    public string NombreGenerador;
    public bool Muerte;
    void Start()
    {
        permitido = true;
        admin = administrador.GetComponent<Administrador>();
        Comprobador1 = true;
        Comprobador2 = true;
        Muerte = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (admin.recursos >= costo)
            Boton.interactable = true;
        else
            Boton.interactable = false;
    }

    public void Pulsacion()
    {
        Invoke("Generar", 0);

    }

    public void Generar()
    {

        if (permitido == false)
        {
            print("Denegado");
            return;
        }

        if (permitido == true && admin.recursos >= costo)
        {
            soldadof = soldado[Random.Range(0, soldado.Length)];
            permitido = false;
            // valor is 1 here. A failed slot test adds one, so slot 2 matches only when slot 1 was
            // taken and valor has reached 2.
            valor++;
        }

        if (valor == 1 && admin.recursos >= costo && Comprobador1 == true)
        {
            admin.Descuento(costo);
            // Written to the prefab before Instantiate, so the clone carries these slot values.
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 2f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 1;
            Instantiate(soldadof, lugar1.position, lugar1.rotation);
            Comprobador1 = false;
        }
        else
            valor++;
        if (valor == 2 && admin.recursos >= costo && Comprobador2 == true)
        {
            admin.Descuento(costo);
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 1.9f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 2;
            Instantiate(soldadof, lugar2.position, lugar2.rotation);
            Comprobador2 = false;
            valor = 0;
        }
        else
        {
            // Reached after a slot 1 spawn or when nothing spawned, and spawning reopens tiempo
            // seconds later. Filling slot 2 instead leaves permitido false until MuerteSoldado
            // runs.
            valor = 0;
            Invoke("Presionable", tiempo);
        }


    }

    void Presionable()
    {
        permitido = true;
    }
    public void MuerteSoldado(int ValorPosicion)
    {
        int p = ValorPosicion;
        Muerte = true;
        // p is zeroed so the next test can't also match. Values other than 1 or 2 free nothing and
        // leave Muerte true.
        if (p == 1 && Muerte == true)
        {
            Comprobador1 = true;
            p = 0;
            permitido = true;
            Muerte = false;
        }
        if (p == 2 && Muerte == true)
        {
            Comprobador2 = true;
            p = 0;
            permitido = true;
            Muerte = false;
        }

    }
}
