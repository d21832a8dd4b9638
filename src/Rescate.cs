/*
 * Runs a helicopter rescue round. Press disables the button, triggers the takeoff animation and
 * starts a countdown that Update lowers by one each second. At zero, the trigger fires again, the
 * countdown resets to 120, and ten seconds later Reset adds a random 10 to 19 rescued and
 * re-enables the button. Once the total reaches Meta, Update saves the points and one more
 * unlocked level, then loads "Cargando2" ten seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Rescate : MonoBehaviour
{
    public Animator Helicoptero;
    public float Tiempo;
    public int Segundos;
    public int Salvados;
    private int SalvadosTotales;
    public Text SalvadosText;
    public Text TiempoText;
    public Button Boton;
    public bool Comprobador;
    public bool ComprobatorMeta;
    private float Valor;
    public int Meta;
    public Text VictoryText;
    public SaveLoad SaveLoadScript;
    public Administrador Administrador;
    void Start()
    {
        Valor = 1f;
        Comprobador = false;
        ComprobatorMeta = true;
        SalvadosText.text = "Rescued  " + SalvadosTotales;
    }

    void Update()
    {
        Tiempo = Time.time;
        if(Tiempo>=Valor && Comprobador)
        {
            Segundos--;
            TiempoText.text = "Time Remaining  " + Segundos;
            Valor = Tiempo + 1f;
            if (Segundos<=0)
            {
                Helicoptero.SetTrigger("Despegue");
                Invoke("Reset", 10f);
                // The first countdown uses the inspector value of Segundos; later ones start from
                // 120.
                Segundos = 120;
                Comprobador = false;
            }
        }
        if(SalvadosTotales>=Meta && ComprobatorMeta)
        {
            VictoryText.text = "Victory";
            // The saved points are replaced by the Administrador's PuntosDeSoporte and then 25 is
            // added, so 300 becomes 325.
            SaveLoadScript.Progress.SupporPoints = Administrador.PuntosDeSoporte;
            SaveLoadScript.Progress.SupporPoints += 25;
            SaveLoadScript.Progress.UnlockLevels++;
            if (SaveLoadScript.Progress.UnlockLevels > 17)
            {
                SaveLoadScript.Progress.UnlockLevels = 17;
            }
            SaveLoadScript.Save();
            Invoke("Cambio", 10f);
            // Clearing ComprobatorMeta keeps this victory block from running again on later
            // frames.
            ComprobatorMeta = false;
        }
    }
    public void Press()
    {
        Boton.interactable= false;
        Comprobador = true;
        Helicoptero.SetTrigger("Despegue");
        
    }
    void Reset()
    {
        Salvados = Random.Range(10, 20);
        SalvadosTotales += Salvados;
        SalvadosText.text = "Rescued  " + SalvadosTotales;
        Boton.interactable = true;
    }
    void Cambio()
    {
        SceneManager.LoadScene("Cargando2");
    }
}
