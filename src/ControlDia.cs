/*
 * Counts days against Time.time. When a day ends, it raises the mutation level that enemies use at
 * spawn to scale their health, and it refreshes the labels, the animation and the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlDia : MonoBehaviour {

    public int Dia;
    public float NivelDeMutacion;
    public float Multiplicador;
    public float Tiempo;
    public float DuracionDeDia;
    private float DuracionDiaGuardado;
    public Text DiaText;
    public Text DiaText2;
    public Animator DiaAnim;
    public Slider Barra;


	// Use this for initialization
	void Start ()
    {
        // The configured length is kept because DuracionDeDia is reused as the absolute time the
        // current day ends.
        DuracionDiaGuardado = DuracionDeDia;
	}
	
	// Update is called once per frame
	void Update ()
    {
        Tiempo = Time.time;

        if (Tiempo > DuracionDeDia)
        {
            Dia ++;
            // With a 60 s day, day 1 begins once Time.time passes 60, and the next deadline
            // becomes about 120.
            DuracionDeDia = Time.time + DuracionDiaGuardado;
            NivelDeMutacion += Multiplicador;
            DiaText.text = "Day " + Dia;
            DiaText2.text = "Day " + Dia;
            DiaAnim.SetTrigger("Active");
            Barra.value = NivelDeMutacion;
        } 
	}
}
