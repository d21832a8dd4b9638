/*
 * Aims and fires a vehicle turret. FixedUpdate casts a ray from Detector on the "Enemigo" layer
 * and keeps the hit's Transform. Update turns the turret toward that target and fires every
 * CadenciaG seconds while ammo lasts. A shot moves Colisionador to the enemy's x position and
 * enables it for 0.1 seconds, along with particles, sound and animations. At zero ammo,
 * ConMunicion is cleared and the tank or Apache movement script's SinMuniciones is called.
 * Activado refills Municion at once and allows firing again one second later.
 */
using UnityEngine;
using UnityEngine.UI;
public class Vehiculo : MonoBehaviour
{
    [Header("---Detector---")]
    public float Ray;
    public Transform Detector;
    public bool Deteccion;
    public RaycastHit2D Hit;
    [Header("---Disparo---")]
    public float Cadencia;
    private float CadenciaG;
    public float Daño;
    public bool ComprobadorDisparo;
    public BoxCollider2D Colisionador;
    public ParticleSystem Particulas;
    public Transform ColisionadorPos;
    public Transform Torreta;
    public Transform EnemigoPs;
    private int Mascara;
    private Animator Anim;
    public Animator MuzzleAnim;
    public AudioSource Sonido;
    public Vector3 Test;
    public Quaternion Test2;
    public bool ConMunicion;
    public int Municion;
    private int MunicionG;
    public Slider MunicionSlider;
    public bool EsTanque;
    public bool EsApache;
    public MovimientoTanque TanqueMovScript;
    public MovimientoApache ApacheMovScript;
    void Start()
    {
        CadenciaG = Cadencia;
        Deteccion = false;
        Mascara = LayerMask.GetMask("Enemigo");
        Anim = GetComponent<Animator>();
        MunicionG = Municion;
    }

    void Update()
    {
        // This runs on every frame while Municion is zero, so SinMuniciones is called repeatedly
        // until Activado refills the ammo.
        if(Municion==0)
        {
            ConMunicion = false;
            if(EsTanque)
            {
                TanqueMovScript.SinMuniciones();
            }
            if (EsApache)
            {
                ApacheMovScript.SinMuniciones();
            }
        }
        if (Deteccion == true)
        {
            Test = EnemigoPs.position - Torreta.position;
            // Looks along the vector from turret to enemy. Lerp by deltaTime turns only part of
            // the way each frame.
            Quaternion rotacion = Quaternion.LookRotation(Test);
            Torreta.rotation = Quaternion.Lerp(Torreta.rotation, rotacion, Time.deltaTime);
            ComprobadorDisparo = true;
        }
        else
        {
            ComprobadorDisparo = false;
        }
        // Cadencia is reused as the next allowed Time.time, and CadenciaG keeps the interval.
        if(Time.time > Cadencia && ComprobadorDisparo && ConMunicion)
        {
            MuzzleAnim.SetTrigger("Disparo");
            Anim.SetTrigger("Disparo");
            print("Fuego");
            Cadencia = Time.time + CadenciaG;
            // Only x follows the enemy; the hit zone's y and z stay where they are.
            ColisionadorPos.position = new Vector3(EnemigoPs.position.x, ColisionadorPos.position.y, ColisionadorPos.position.z);
            Colisionador.enabled = true;
            Particulas.Play();
            ComprobadorDisparo = false;
            Sonido.Play();
            Invoke("Reset", .1f);
            Municion--;
            MunicionSlider.value = Municion;
        }
    }
    void FixedUpdate()
    {

        if (Physics2D.Raycast(Detector.position, Detector.right, Ray, Mascara))
        {
            print("Encontrado");
            // The first cast, with length Ray, decides whether anything is found; the stored hit
            // comes from a second cast of fixed length 100.
            Hit = Physics2D.Raycast(Detector.position, Detector.right,100, Mascara);
           EnemigoPs= Hit.transform.gameObject.GetComponent<Transform>();
            Deteccion = true;

        }
        else
        {
            Deteccion = false;
        }

    }
    void Reset()
    {
        // Ends the 0.1 second hit window that Update opened.
        Colisionador.enabled = false;
    }
    public void Activado()
    {
        Invoke("Disparo", 1);
        // ConMunicion stays false during the one-second delay, so a refilled vehicle waits before
        // firing.
        Municion = MunicionG;
    }
    void Disparo()
    {
        // Only re-enables firing; Update does the actual shot.
        ConMunicion = true;
    }

}
