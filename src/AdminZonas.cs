/*
 * Spawns enemies in waves at four zones. Start schedules Comienzo after SiguenteOleada seconds,
 * and Comienzo turns spawning on, counts the wave and plays the siren. While spawning is on,
 * Update creates one enemy every 1.2 seconds at a random zone. Once the remaining count reaches
 * zero, Update adds SumaParaEnemigosPorOleadas to the wave size and schedules the next wave.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdminZonas : MonoBehaviour {
    public GameObject[] Enemigos;
    public GameObject EnemigoSeleccionado;
    public Animator[] alertas;
    public int NumeroDeEnemigos;
    private int NumeroDeEnemigosG;
    public int SumaParaEnemigosPorOleadas;
    public int Selection;
    public Transform[] Zonas;
    public Transform ZonaSeleccionada;
    float Tiempo;
    public float SiguenteOleada;
    public bool Comprobator;
    public int Oleada;

    public AudioSource Sirena;
    float Cadencia;
    float CadenciaG;

    void Start(){
        Invoke("Comienzo",SiguenteOleada);
        Cadencia = 1.2f;
        CadenciaG = Cadencia;

        NumeroDeEnemigosG = NumeroDeEnemigos;
    }
    void Update(){
        Tiempo = Time.time;

        if(NumeroDeEnemigos <= 0){
            Comprobator = false;
            NumeroDeEnemigosG += SumaParaEnemigosPorOleadas;
            NumeroDeEnemigos = NumeroDeEnemigosG;
            Invoke("Comienzo",SiguenteOleada);
        }
        if(Comprobator==true){
            if(Cadencia < Tiempo){
            // The integer Random.Range excludes its maximum, so Selection is 0 to 3, and Zonas and
            // alertas need at least four entries each.
            Selection = Random.Range(0,4);
            Generando();
            Cadencia = Tiempo + CadenciaG;
            }
        }
        
    }
    void Comienzo (){
        Comprobator = true;
        Oleada += 1;
        Sirena.Play();
    }
    void Generando(){
        EnemigoSeleccionado = Enemigos[Random.Range(0,Enemigos.Length)];
        alertas[Selection].SetTrigger("Activo");
        ZonaSeleccionada = Zonas[Selection];
        Instantiate(EnemigoSeleccionado,ZonaSeleccionada.position,ZonaSeleccionada.rotation);
        NumeroDeEnemigos -= 1;
    }
}
