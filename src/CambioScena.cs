/*
 * Press resets timeScale to 1, undoing any pause, then loads the scene named Nombre; ExitApp quits
 * the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
    public class CambioScena : MonoBehaviour {
    public string Nombre;
    void Start () {
        
    }
    public void Press(){
        Time.timeScale =1F;
        SceneManager.LoadScene (Nombre);
    }
    public void ExitApp (){
        Application.Quit ();
    }
}
