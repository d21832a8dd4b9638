/*
 * Plays a cutting effect while a "Player" collider is inside the trigger, and a blocked-cut effect
 * when an "Objeto" enters. Comprobador keeps the player effect from restarting on a second entry
 * before an exit.
 */
using UnityEngine;

public class Sierra : MonoBehaviour
{
    public ParticleSystem SierraCorte;
    public ParticleSystem SierrraCorteBloqueo;
    public bool Comprobador;
    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.gameObject.tag== "Player" && !Comprobador)
        {
            SierraCorte.Play();
            Comprobador = true;
        }
        if (Col.gameObject.tag == "Objeto")
        {
            SierrraCorteBloqueo.Play();
        }
    }
    private void OnTriggerExit2D(Collider2D Col)
    {
        if (Col.gameObject.tag == "Player" && Comprobador)
        {
            SierraCorte.Stop();
            Comprobador = false;
        }
        // The Objeto effect is stopped only while Comprobador is set, which is while a player is
        // inside.
        if (Col.gameObject.tag == "Objeto" && Comprobador)
        {
            SierrraCorteBloqueo.Stop();
        }
    }
}
