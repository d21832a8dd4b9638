/*
 * Spawns soldiers into three fixed slots when a button is pressed, paying from a shared
 * Administrador. Update enables the button only while recursos covers costo. Pulsacion schedules
 * Generar, which places one random prefab in the first free slot and marks that slot taken.
 * MuerteSoldado, given a slot number, frees that slot and reopens spawning.
 */
using UnityEngine;
using UnityEngine.UI;

public class Generador2 : MonoBehaviour
{
    public Transform lugar1, lugar2, lugar3;
    /// <summary>
    /// One flag per slot: true means the slot is free. Generar clears it on spawn and MuerteSoldado
    /// sets it again.
    /// </summary>
    public bool Comprobador1, Comprobador2, Comprobador3;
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
        Comprobador3 = true;
        Muerte = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(admin.recursos >= costo)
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
       
        // valor becomes 1 here, and each slot test below that fails adds one, so only the first
        // free slot matches. Example: if slot 1 is taken, valor is 2 at slot 2, which spawns; slot
        // 3 then sees 2, not 3, and falls to the else.
        if(permitido == true && admin.recursos >= costo)
        {
            soldadof = soldado[Random.Range(0, soldado.Length)];
            permitido = false;
            valor++;
        }
 
        if (valor == 1 && admin.recursos >= costo && Comprobador1 == true)
        {         
            admin.Descuento(costo);
            // The fields are set on the chosen prefab's Soldado before Instantiate, so the clone
            // starts with this slot's values.
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 2.4f;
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
            SoldadoScript.EnPosicionTiempo = 2.3f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 2;
            Instantiate(soldadof, lugar2.position, lugar2.rotation);
            Comprobador2 = false;
        }
        else
            valor++;

        if (valor == 3 && admin.recursos >= costo && Comprobador3 == true)
        {
            admin.Descuento(costo);
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 2.5f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 3;
            Instantiate(soldadof, lugar3.position, lugar3.rotation);
            Comprobador3 = false;
            // Filling the last slot schedules no Presionable, so permitido stays false until
            // MuerteSoldado frees a slot.
            valor = 0;
        }
        else
        {
            valor = 0;
            // This branch is reached after a spawn in slot 1 or 2, or when nothing was spawned;
            // presses are accepted again after tiempo seconds.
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
        // Setting p to 0 keeps later branches from matching. A value outside 1–3 frees nothing and
        // leaves Muerte true.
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
        if (p == 3 && Muerte == true)
        {
            Comprobador3 = true;
            p = 0;
            permitido = true;
            Muerte = false;
        }
    }
}
