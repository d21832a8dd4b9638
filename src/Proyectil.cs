/*
 * A bullet that removes itself after tiempo seconds and scales its damage by the DañoMuniciones
 * multiplier of the object tagged "Nivelador". It damages each Enemy it touches, then either
 * passes through with less damage or is destroyed, depending on a random roll. Touching an
 * "Objeto" destroys it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Proyectil : MonoBehaviour
{
    public float tiempo;
    public float Daño;
    public float probabilidadTraspaso;
    public float probabilidad;
    public float probabilidad2;
    private GameObject NiveladorObj;
    public DañoMunicion NiveladorScript;
    private float DañoNivelar;
    void Start()
    {
        Destroy(gameObject, tiempo);
        NiveladorObj = GameObject.FindGameObjectWithTag("Nivelador");
        NiveladorScript = NiveladorObj.GetComponent<DañoMunicion>();
        // The multiplier is applied once, at spawn. For example, Daño 10 with a multiplier of 1.5
        // gives 15.
        Daño *= NiveladorScript.DañoMuniciones;
        probabilidad= Random.Range(0.0f, probabilidad2);
    }
    void Update()
    {
    }
   void OnTriggerEnter2D(Collider2D colision)
   {
        if(colision.tag== "Enemy")
        {
            colision.gameObject.GetComponent<Enemigo>().Salud(Daño);
            // The roll is drawn from 0 to probabilidad2. Above probabilidadTraspaso, the bullet goes
            // on with its damage divided by 1.5 and a new roll is drawn.
            if(probabilidad>probabilidadTraspaso)
            {
                // For example, 15 becomes 10 after the first pass-through and about 6.67 after the
                // second.
                Daño = Daño/1.5f;
                probabilidad = Random.Range(0.0f, probabilidad2);
                if(Daño<=0)
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
            
        }
        if (colision.tag == "Objeto")
        {
            Destroy(gameObject);
        }

   }
}
