using UnityEngine;
using UnityEngine.SceneManagement;

public class EscenaCargando : MonoBehaviour {

    public string Nombre;

    // Use this for initialization
    void Start () {
        // Loads the scene named Nombre as soon as this object starts, replacing the current scene.
        SceneManager.LoadScene(Nombre);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
