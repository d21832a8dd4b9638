/*
 * Tracks zombies that reached the base. EnemigoEnBase, called from the base detector, raises the
 * count, and Update lowers it by one every Cadencia2 seconds. Reaching 10 ends the game once,
 * saving support points and reloading the level after 10 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

    public Text EnemigosTexto;
    public Text GameOverTexto;
    public Text TiempoDuracion;
    public int EnemigosEnBase;
    public int EnemigosLimite;
    public float Cadencia;
    private float Cadencia2;
    public float Tiempo;
    public float TiempoPartida;
    private bool Comprobador;
    public string TiempoFinal;
    public Animator Anim;
    public AudioSource MuerteSonido;
    public AudioSource MuerteSonido2;
    public string NombreNivel;
    public bool ComprobatorZ;
    public SaveLoad SaveLoadScript;
    public Administrador Administrador;

    // Use this for initialization
    void Start () {
        // Cadencia2 holds the interval, and Cadencia is then reused as the time of the next
        // decrement.
        Cadencia2 = Cadencia;
        EnemigosTexto.text = "Zombies in Base  " + EnemigosEnBase;
        Comprobador = false;
        ComprobatorZ = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        Tiempo = Time.time;
        // Whole minutes since the level loaded, e.g. 150 s gives 2.
        TiempoPartida = Mathf.Floor(Time.timeSinceLevelLoad/60);

        if (ComprobatorZ == true)
        {
            // Each new arrival restarts the countdown: with a 5 s interval, a zombie at t=12
            // delays the next removal until after 17 s.
            Cadencia = Tiempo + Cadencia2;
            ComprobatorZ = false;
        }

        if (EnemigosEnBase > 0)
        {
            if(Tiempo > Cadencia)
            {
                EnemigosEnBase -= 1;
                Datos();
                Cadencia = Tiempo + Cadencia2;
            }
        }

        if (EnemigosEnBase >= 10 && Comprobador == false)
        {
            GameOverTexto.text = "Game Over!";
            TiempoDuracion.text = "Time Survived  " + TiempoPartida + "Min";
            Anim.SetBool("Muerte",true);
            MuerteSonido.Play();
            MuerteSonido2.Play();
            MuerteSonido2.loop = true;
            Invoke("Restart", 10);
            // Comprobador keeps this block from repeating on later frames while the count stays at
            // 10 or more.
            Comprobador =  true;
            // Copies Administrador's support points into the save data before writing it.
            SaveLoadScript.Progress.SupporPoints = Administrador.PuntosDeSoporte;
            SaveLoadScript.Save();
        }
    }

    public void EnemigoEnBase()
    {
        EnemigosEnBase += 1;
        Datos();
        ComprobatorZ = true;
    }

    void Datos ()
    {
        EnemigosTexto.text = "Zombies in Base  " + EnemigosEnBase;
    }

    void Restart()
    {
        SceneManager.LoadScene(NombreNivel);
    }
}
