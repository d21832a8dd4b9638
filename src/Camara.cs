/*
 * Pans the camera along x by touch drag and moves it between the base and four zones. FixedUpdate
 * clamps x to Min..Max, then moves the camera opposite to the first finger's motion, scaled by
 * speed. Base and Zona1 to Zona4 each play the transition animation and the static sound at once.
 * After Tiempo seconds they move the camera to a fixed position for that view.
 */
using UnityEngine;

public class Camara : MonoBehaviour {
    public float Min;
    public float Max;
    public float speed = 0.1f;
    public Animator Anim;
    public float Tiempo;
    public AudioSource Estatica;

    void Awake(){

    }
    void FixedUpdate() {
        // The clamp runs before the pan, so a drag can carry x past the limits for one step until
        // the next step pulls it back.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, Min, Max), transform.position.y,transform.position.z);

        if (Input.touchCount > 0){//Verifica si se esta tocando la pantalla el dispositivo.

            if (Input.GetTouch(0).phase == TouchPhase.Moved){//Verifica si estas moviendo el dedo por el dispositivo.

                // Obtiene el desplazamiento del dedo desde el ultimo cuadro.

                Vector2 TouchInput = Input.GetTouch(0).deltaPosition;

                // Mueve la camara en X.

                transform.Translate(-TouchInput.x * speed, 0, 0);
            }
        }
    }
    public void Base(){
        Invoke("B",Tiempo);
        Anim.SetTrigger("Active");
        Estatica.Play();
    }
    public void Zona1(){
        Invoke("Z1",Tiempo);
        Anim.SetTrigger("Active");
        Estatica.Play();
    }
    public void Zona2(){
        Invoke("Z2",Tiempo);
        Anim.SetTrigger("Active");
        Estatica.Play();
    }
    public void Zona3(){
        Invoke("Z3",Tiempo);
        Anim.SetTrigger("Active");
        Estatica.Play();
    }
    public void Zona4(){
        Invoke("Z4",Tiempo);
        Anim.SetTrigger("Active");
        Estatica.Play();
    }
    /// <summary>
    /// Every target resets the range to 9..24. The zone targets put x at -1.6, below Min, so the
    /// next FixedUpdate moves it to 9.
    /// </summary>
    private void B(){
        transform.position = new Vector3(16.5f,103.35f,transform.position.z);
        Min = 9f;
        Max = 24f;
    }
    public void Z1(){
        transform.position = new Vector3(-1.6f,-94.5f,transform.position.z);
        Min = 9f;
        Max = 24f;
    }
    public void Z2(){
        transform.position = new Vector3(-1.6f,-294.5f,transform.position.z);
        Min = 9f;
        Max = 24f;
    }
    public void Z3(){
        transform.position = new Vector3(-1.6f,-494.5f,transform.position.z);
        Min = 9f;
        Max = 24f;
    }
    public void Z4(){
        transform.position = new Vector3(-1.6f,-694.5f,transform.position.z);
        Min = 9f;
        Max = 24f;
    }
}
