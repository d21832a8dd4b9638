/*
 * While Comprobator is on, spawns a random prefab from Enemigos at Posicion every CadenciaG
 * seconds. Aparicion(Valor) turns spawning on for Valor seconds; after that, Reset hides Alert two
 * seconds later.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject[] Enemigos;
    public GameObject EnemigoSeleccionado;
    public Transform Posicion;
    public GameObject Alert;
    public bool Comprobator;
    public float Cadencia;
    private float CadenciaG;
    public float Tiempo;
    void Start()
    {
        Comprobator = false;
        // CadenciaG keeps the interval, and Cadencia is then reused as the next spawn time, so the
        // first spawn waits until Time.time passes the inspector interval.
        CadenciaG = Cadencia;
    }

    void Update()
    {
        Tiempo = Time.time;
        if(Comprobator && Cadencia<Tiempo)
        {
         EnemigoSeleccionado= Enemigos[Random.Range(0, Enemigos.Length)];
         Instantiate(EnemigoSeleccionado, Posicion.position, Posicion.rotation);
            Cadencia = Tiempo + CadenciaG;
        }
    }
    void Generar()
    {

    }
    void Reset()
    {
        Comprobator = false;
        Invoke("DesactivarAlerta", 2f);

    }
    public void Aparicion(float Valor)
    {
        Comprobator = true;
        Invoke("Reset", Valor);
    }
    void DesactivarAlerta()
    {
        Alert.SetActive(false);
    }
}
