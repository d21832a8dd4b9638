/*
 * Loads the scene with build index Level when Lvl is called, provided Unlock is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioNivel : MonoBehaviour
{
    public int Level;
    public bool Unlock;
    void Start()
    {
      
    }
    public void Lvl()
    {
        if (Unlock)
        {
            print("Cambio Nivel");
            SceneManager.LoadScene(Level);
        }
    }
}
