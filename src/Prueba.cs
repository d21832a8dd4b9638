/*
 * Sets prueba to true while the first object tagged "Enemigo" is within 10 units of this object,
 * and false otherwise.
 */
using UnityEngine;

public class Prueba : MonoBehaviour
{
    public bool prueba;
    public Transform enemigo;
    public GameObject OtroEnemigo;
    void Start()
    {
        prueba = false;
        OtroEnemigo = GameObject.FindWithTag("Enemigo");
        enemigo= gameObject.GetComponent<Transform>();
    }

    void Update()
    {
        // enemigo is this object's own Transform; OtroEnemigo is looked up once, in Start.
        if (enemigo)
        {
            float Distancia = Vector2.Distance(OtroEnemigo.transform.position, transform.position);
            if(Distancia<10)
            {
                prueba = true;
            }
            else
            {
                prueba = false;
            }
        }
    }
}
