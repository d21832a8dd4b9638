/*
 * Tracks support points and a timed reward. Start loads the save, shows the stored points and
 * reads the last claim's day, hour and minute from it. One second later, Comprobar advances the
 * slider by the wall-clock minutes since that claim. Update adds one to the slider each second and
 * enables the reward button at 600, or when the clock has moved far enough past the stored claim
 * time. Recompensa adds 50 points and resets the slider. ActualizarSupport then writes the points
 * and the claim time into SaveScript.Progress and saves. With SoloAdministradorParaVideoReco set,
 * the reward goes to AdministradorPartida instead of the local points.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Admin : MonoBehaviour
{
    public Administrador AdministradorPartida;
    public int Support;
    public SaveLoad SaveScript;
    public Unlocks UnlocksScript;
    public Text SupportPoints;
    public Text SupportPoints2;
    public Slider SliderTiempo;
    public Slider SliderTiempo2;
    public float Cadencia;
    public float Dia;
    public float Horas;
    public float Minutos;
    public float Segundos;
    public float DiaS;
    public float HorasS;
    public float MinutosS;
    public Button BotonRecompensa;
    public Button BotonRecompensa2;
    public float TiempoMinutosResta;
    public float I;
    public bool SoloAdministradorParaVideoReco;
    public bool SegundoBoton;
    void Start()
    {
        SaveScript.Load();
        if (SoloAdministradorParaVideoReco == false)
        {
            Support = SaveScript.Progress.SupporPoints;
            SupportPoints.text = "Support Points  " + Support;
            if (SegundoBoton)
            {
                SupportPoints2.text = "Support Points  " + Support;
            }
        }
        // Cadencia holds the next Time.time at which the slider gains one, so the first tick comes
        // after one second of play.
        Cadencia = 1;
        DiaS = SaveScript.Progress.Dias;
        HorasS = SaveScript.Progress.Horas;
        MinutosS = SaveScript.Progress.Minutos;
        Invoke("Comprobar", 1f);
    }

    void Update()
    {
        float Tiempo = Time.time;
        if (Tiempo >= Cadencia)
        {
            SliderTiempo.value++;
            // The next tick is set from the current time rather than by adding 1 to Cadencia, so a
            // long frame skips ticks instead of catching up.
            Cadencia = Tiempo + 1;
        }
        Dia = DateTime.Now.Day;
        Horas = DateTime.Now.Hour;
        Minutos = DateTime.Now.Minute;
        Segundos = DateTime.Now.Second;
        // At one tick per second, 600 is ten minutes; Comprobar can also set the value straight to
        // 600.
        if (SliderTiempo.value == 600)
        {
            BotonRecompensa.interactable = true;
            if (SegundoBoton)
            {
                BotonRecompensa2.interactable = true;
            }
        }
        // Each clock field is compared on its own. For example, a stored minute of 20 and a
        // current minute of 31 enables the button, since 31 > 30.
        if (Dia > DiaS + 1 || Horas > HorasS + 1 || Minutos > MinutosS + 10)
        {
            BotonRecompensa.interactable = true;
            if (SegundoBoton)
            {
                BotonRecompensa2.interactable = true;
            }
        }
    }
    public void Recompensa()
    {
        Support += 50;
        BotonRecompensa.interactable = false;
        SliderTiempo.value = 0;
        if (SegundoBoton)
        {
            BotonRecompensa2.interactable = false;
        }
        ActualizarSupport();
    }
    public void Guardar()
    {
        UnlocksScript.SaveLevels();
        SaveScript.Save();
    }
    public void ActualizarSupport()
    {
        if (SoloAdministradorParaVideoReco == false)
        {
            SupportPoints.text = "Support Points  " + Support;
            SaveScript.Progress.SupporPoints = Support;
            if (SegundoBoton)
            {
                SupportPoints2.text = "Support Points  " + Support;
            }
        }
        if(SoloAdministradorParaVideoReco)
        {
            AdministradorPartida.Recompensa();
        }
        // The claim time comes from the clock values that Update last read.
        DiaS = Dia;
        HorasS = Horas;
        MinutosS = Minutos;
        SaveScript.Progress.Dias = DiaS;
        SaveScript.Progress.Horas = HorasS;
        SaveScript.Progress.Minutos = MinutosS;
        BotonRecompensa.interactable = false;
        // These wraps run after the values were copied into Progress, so they change only the
        // in-memory values used by later comparisons.
        if (DiaS > 31)
        {
            DiaS = 0;
        }
        if (HorasS > 23)
        {
            HorasS = 0;
        }
        if(MinutosS>60)
        {
            MinutosS = 0;
        }
        SaveScript.Save();
    }
    void Comprobar()
    {
        print ("Comprobado Reco");
        // Adds 60 for each whole minute from the stored minute to the current one. For example,
        // stored 12 and now 15 gives three passes, or +180. A smaller current minute adds nothing.
        I=Mathf.Round(MinutosS);
        while(I<Minutos)
        {
            SliderTiempo.value += 60;
            if(SegundoBoton)
            {
                SliderTiempo2.value += 60;
            }
            I++;
        }
       
        // Any later day or hour fills the slider straight to 600.
        if (Dia>DiaS || Horas > HorasS)
        {
            SliderTiempo.value = 600;
            if (SegundoBoton)
            {
                SliderTiempo2.value += 600;
            }
        }
    }
    public void Compra()
    {
        // Subtracts 200 without checking the balance; Progress is updated, but Save is not called
        // here.
        Support -= 200;
        SupportPoints.text= "Support Points  " + Support;
        if (SegundoBoton)
        {
            SupportPoints2.text = "Support Points  " + Support;
        }
        SaveScript.Progress.SupporPoints = Support;

    }
}
