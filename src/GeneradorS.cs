/*
 * Six-slot paid soldier spawner driven by a UI button and a shared Administrador. Update enables
 * the button only while recursos covers costo. Pulsacion schedules Generar, which picks a random
 * prefab, charges costo once and instantiates it in the first free slot. Each soldier's Soldado
 * gets NombreGenerador, its slot number and a per-slot EnPosicionTiempo. The slot flags and
 * permitido are the shared state: Generar clears them, and MuerteSoldado, called with a slot
 * number, frees that slot and allows the next press.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneradorS : MonoBehaviour
{
    public Transform lugar1, lugar2, lugar3, lugar4, lugar5, lugar6;
    /// <summary>
    /// True means the slot is free. The indexes match the lugar transforms and the ValorDePosicion
    /// given to each soldier.
    /// </summary>
    public bool Comprobador1, Comprobador2, Comprobador3, Comprobador4, Comprobador5, Comprobador6;
    public Button Boton;
    public int valor;
    public GameObject[] soldado;
    public int costo;
    public GameObject administrador;
    /// <summary>
    /// Gate for Generar: it is false after a press until Presionable runs tiempo seconds later or
    /// MuerteSoldado frees a slot.
    /// </summary>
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
        Comprobador4 = true;
        Comprobador5 = true;
        Comprobador6 = true;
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
        // Generar is scheduled with zero delay rather than called directly.
        Invoke("Generar", 0);

    }

    public void Generar()
    {

        if (permitido == false)
        {
            print("Denegado");
            return;
        }

        // Resources are checked here and again at each slot, but costo is charged only by the slot
        // that spawns.
        if (permitido == true && admin.recursos >= costo)
        {
            soldadof = soldado[Random.Range(0, soldado.Length)];
            permitido = false;
            // valor starts at 1 and each failed slot test adds one, so the k-th test sees k only
            // if every earlier slot was taken. After a spawn at slot k, valor stays k and every
            // later test fails. Example: with slots 1–3 taken, valor is 4 at slot 4, which spawns,
            // and slots 5 and 6 then see 4 and 5.
            valor++;
        }

        if (valor == 1 && admin.recursos >= costo && Comprobador1 == true)
        {
            admin.Descuento(costo);
            // Written to the prefab's component before Instantiate, so the new soldier copies
            // these values.
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 1.5f;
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
            SoldadoScript.EnPosicionTiempo = 1.4f;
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
            SoldadoScript.EnPosicionTiempo = 1.6f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 3;
            Instantiate(soldadof, lugar3.position, lugar3.rotation);
            Comprobador3 = false;
        }
        else
            valor++;

        if (valor == 4 && admin.recursos >= costo && Comprobador4 == true)
        {
            admin.Descuento(costo);
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 1.2f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 4;
            Instantiate(soldadof, lugar4.position, lugar4.rotation);
            Comprobador4 = false;
        }
        else
            valor++;


        if (valor == 5 && admin.recursos >= costo && Comprobador5 == true)
        {
            admin.Descuento(costo);
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 1.0f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 5;
            Instantiate(soldadof, lugar5.position, lugar5.rotation);
            Comprobador5 = false;
        }
        else
            valor++;

        if (valor == 6 && admin.recursos >= costo && Comprobador6 == true)
        {
            admin.Descuento(costo);
            SoldadoScript = soldadof.GetComponent<Soldado>();
            SoldadoScript.EnPosicionTiempo = 1.1f;
            SoldadoScript.Generador = NombreGenerador;
            SoldadoScript.ValorDePosicion = 6;
            Instantiate(soldadof, lugar6.position, lugar6.rotation);
            Comprobador6 = false;
            // Filling slot 6 skips Presionable, so permitido stays false until a soldier's death
            // frees a slot.
            valor = 0;
        }
        else
        {
            // Reached after a spawn in slots 1–5, when all six slots are taken, or when recursos
            // is short. In each case Presionable is scheduled.
            print("Final de Cola de Produccion");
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
        // p is zeroed after a match so no later test fires. Numbers outside 1–6 free nothing and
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
        if (p == 3 && Muerte == true)
        {
            Comprobador3 = true;
            p = 0;
            permitido = true;
            Muerte = false;
        }
        if (p == 4 && Muerte == true)
        {
            Comprobador4 = true;
            p = 0;
            permitido = true;
            Muerte = false;
        }
        if (p == 5 && Muerte == true)
        {
            Comprobador5 = true;
            p = 0;
            permitido = true;
            Muerte = false;
        }
        if (p == 6 && Muerte == true)
        {
            Comprobador6 = true;
            p = 0;
            permitido = true;
            Muerte = false;
        }

    }

}
