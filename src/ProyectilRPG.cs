/*
 * A rocket with the same damage scaling and pass-through roll as the plain bullet, plus effects.
 * Each Enemy or Objeto hit plays the Impacto particles. When the rocket stops, it turns off its
 * physics, smoke trail, collider and sprite instead of vanishing at once. The parameterless
 * Destroy then removes the whole object three seconds later.
 */
using UnityEngine;

public class ProyectilRPG : MonoBehaviour
{
    public float tiempo;
    public float Daño;
    public float probabilidadTraspaso;
    public float probabilidad;
    public float probabilidad2;
    private GameObject NiveladorObj;
    public DañoMunicion NiveladorScript;
    private float DañoNivelar;
    private Rigidbody2D Rb;
    public ParticleSystem Humo;
    public ParticleSystem Impacto;
    public Collider2D Colisionador;
    public SpriteRenderer Rerender;

    void Start()
    {
        Destroy(gameObject, tiempo);
        NiveladorObj = GameObject.FindGameObjectWithTag("Nivelador");
        NiveladorScript = NiveladorObj.GetComponent<DañoMunicion>();
        Daño *= NiveladorScript.DañoMuniciones;
        Rb = GetComponent<Rigidbody2D>();
        probabilidad = Random.Range(0.0f, probabilidad2);
    }
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D colision)
    {
        if (colision.tag == "Enemy")
        {
            Impacto.Play();
            colision.gameObject.GetComponent<Enemigo>().Salud(Daño);
            if (probabilidad > probabilidadTraspaso)
            {
                Daño = Daño / 1.5f;
                probabilidad = Random.Range(0.0f, probabilidad2);
                if (Daño <= 0)
                {
                    // With the Rigidbody2D and collider off, the hidden rocket neither moves on
                    // nor triggers more hits during the three-second delay.
                    Rb.simulated = false;
                    Humo.Stop();
                    Colisionador.enabled = false;
                    Rerender.enabled = false;
                    Destroy();
                }
            }
            else
            {
                Rb.simulated = false;
                Humo.Stop();
                Colisionador.enabled = false;
                Rerender.enabled = false;
                Destroy();
            }

        }
        if (colision.tag == "Objeto")
        {
            Impacto.Play();
            Rb.simulated = false;
            Humo.Stop();
            Colisionador.enabled = false;
            Rerender.enabled = false;
            Destroy();

        }
    }
    /// <summary>
    /// This parameterless overload is separate from Object.Destroy and calls it with a 3 second
    /// delay. The tiempo timer from Start still applies, so whichever delay ends first removes the
    /// object.
    /// </summary>
    void Destroy()
    {
        Destroy(gameObject, 3f);
    }
}
