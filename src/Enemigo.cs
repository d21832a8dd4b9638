/*
 * Drives one zombie. Each physics step it walks, casts short rays for soldiers on the
 * "Colisionable" layer and barricades on the "Bloqueo" layer, and stops to hit whatever it finds
 * on one shared cooldown. It plays its death once health runs out. Health is scaled at spawn by
 * the day controller's mutation level and drops through Salud and from tank contact.
 */
using UnityEngine;

public class Enemigo : MonoBehaviour {

    public float salud;
    public float velocidad;
    private float VelocidadG;
    public GameObject SangreObj;
    public ParticleSystem Sangre;
    private Vector3 Posicion;
    public float CadenciaAtaque;
    private float CadenciaAtaqueG;
    public float Tiempo;
    public RaycastHit2D Hit;
    public float LongitudRay;
    private int Mascara;
    private int MascaraBloqueo;
    public bool Detectado;
    private Animator Anim;
    public Collider2D EnemigoCol;
    public Collider2D CuerpoCol;
    private Enemigo EnemigoScript;
    private GameObject DiaObj;
    private ControlDia Dia;
    public Animator SierraAnim;
    public bool Sierra;
    public float LongitudRaySierra;
    public AudioSource AudioSierra;
    private bool ComprobadorSonido;
    




    // Use this for initialization
    void Start ()
    {
        Mascara = LayerMask.GetMask("Colisionable");
        MascaraBloqueo = LayerMask.GetMask("Bloqueo");
        Detectado = false;
        // Both values are saved because they are overwritten later: velocidad drops to 0 when
        // blocked, and CadenciaAtaque becomes the time of the next allowed attack.
        VelocidadG = velocidad;
        CadenciaAtaqueG = CadenciaAtaque;
        Anim = GetComponent<Animator>();
        EnemigoScript = GetComponent<Enemigo>();
        DiaObj = GameObject.FindGameObjectWithTag("Dia");
        Dia = DiaObj.GetComponent<ControlDia>();
        // A salud of 100 at mutation level 1.5 starts at 150. A level of 0 leaves salud at 0, so
        // the death branch runs on the first physics step.
        salud *= Dia.NivelDeMutacion;
    }

    void FixedUpdate ()
    {
        Tiempo = Time.time;
        // Moves velocidad units per physics step rather than per second.
        transform.Translate(-velocidad, 0, 0);
        transform.localScale = new Vector3 (-1, 1, 1);
        Debug.DrawRay(transform.right, Hit.point);
        if(salud <= 0)
        {
            Anim.SetTrigger("Muerte");
            EnemigoCol.enabled = false;
            CuerpoCol.enabled = false;
            // Disabling this script stops further FixedUpdate calls, so the death trigger fires
            // once and the object is removed 2.5 s later.
            EnemigoScript.enabled = false;
            Destroy(gameObject, 2.5f);
        }

        if (Physics2D.Raycast(transform.position, transform.right, LongitudRaySierra, Mascara) && Sierra == true || Physics2D.Raycast(transform.position, transform.right, LongitudRay, MascaraBloqueo) && Sierra == true)
        {
            SierraAnim.SetBool("Active", true);
            // ComprobadorSonido is never reset, so the saw loop starts only once per enemy.
            if(ComprobadorSonido == false)
            {
                AudioSierra.loop = true;
                AudioSierra.Play();
                ComprobadorSonido = true;
            }
           
        }

        if (Physics2D.Raycast(transform.position,transform.right, LongitudRay, Mascara))
        {
            Hit = Physics2D.Raycast(transform.position, transform.right, LongitudRay, Mascara);
            velocidad = 0;
            Anim.SetBool("Quieto", true);
            
            // The first attack waits until Time.time reaches the inspector value of
            // CadenciaAtaque. With a 1.5 s interval, a hit at 10 s allows the next one at 11.5 s.
            if (CadenciaAtaque <= Tiempo)
            {
                CadenciaAtaque = Tiempo + CadenciaAtaqueG;
               if(Sierra == false)
                {
                    Anim.SetTrigger("Ataque");
                    Hit.transform.gameObject.GetComponent<Soldado>().Daño();
                }
                else
                {
                    Anim.SetTrigger("AtaqueSierra");
                    Hit.transform.gameObject.GetComponent<Soldado>().Daño();
                }  
            }

        }

        else
        {
            velocidad = VelocidadG;
            Anim.SetBool("Quieto", false);
        }

        // This check runs after the soldier branch, so a barricade in range stops the enemy even
        // when that branch has just restored its speed.
        if (Physics2D.Raycast(transform.position, transform.right, LongitudRay, MascaraBloqueo))
        {
            Hit = Physics2D.Raycast(transform.position, transform.right, LongitudRay, MascaraBloqueo);
            velocidad = 0;
            Anim.SetBool("Quieto", true);

            if (CadenciaAtaque <= Tiempo)
            {
                CadenciaAtaque = Tiempo + CadenciaAtaqueG;
                if (Sierra == false)
                {
                    Anim.SetTrigger("Ataque");
                    Hit.transform.gameObject.GetComponent<Bloqueo >().Daño();
                }
                else
                {
                    Anim.SetTrigger("AtaqueSierra");
                    Hit.transform.gameObject.GetComponent<Bloqueo>().Daño();
                }
            }

        }

    }

    public void Salud (float NumeroDaño)
    {
        salud -= NumeroDaño;
    }

    void OnTriggerEnter2D (Collider2D Col)
    {
        if (Col.gameObject.tag == "Bala")
        {
            Posicion = Col.transform.position;
            SangreObj.transform.position = Posicion;
            Sangre.Play();
        }

        if (Col.gameObject.tag == "Tanque")
        {
            print("DañoTanque");
            salud -= 500f;
        }
    }

}
