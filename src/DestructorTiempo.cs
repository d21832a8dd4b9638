using UnityEngine;

public class DestructorTiempo : MonoBehaviour {

    public float tiempo;

	// Use this for initialization
	void Start ()
    {
        // Removes this object tiempo seconds after Start. Zero removes it at the end of the frame.
        Destroy(gameObject, tiempo);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
