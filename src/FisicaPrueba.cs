/*
 * Casts a 3D ray of length rango forward from the object every physics step and draws a debug line
 * to the last hit point stored in objeto.
 */
using UnityEngine;

public class FisicaPrueba : MonoBehaviour {

    public float rango;
    private Ray Rayo;
    private RaycastHit objeto;
    private int Etiqueta;

    void Awake ()
    {
        Etiqueta = LayerMask.GetMask ("Enemigo");
    }

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate ()
    {
        Rayo.origin = transform.position;
        Rayo.direction = transform.forward;
        Debug.DrawLine(Rayo.origin, objeto.point);
		if(Physics.Raycast(Rayo, out objeto, rango))
        {
            
        }
	}
}
