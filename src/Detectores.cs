/*
 * Acts as a base trigger zone. An entering enemy is counted by GameOver and destroyed, while an
 * entering player gets SinMunicion called on its Soldado.
 */
using UnityEngine;

public class Detectores : MonoBehaviour {

    public GameOver GameOverScript;

	// Use this for initialization
	public void Start ()
    {

	}
	
	void OnTriggerEnter2D (Collider2D Col)
    {
		if (Col.gameObject.tag == "Enemy")
        {
            GameOverScript.EnemigoEnBase ();
            Destroy(Col.gameObject);
        }
       
        if (Col.gameObject.tag == "Player")
        {
            print("Jugador");
            Col.gameObject.GetComponent<Soldado>().SinMunicion();
        }
	}
}
