/*
 * Pays the Administrador a fixed Valor every tiempo seconds and sells upgrades through NuevoNivel,
 * which first shortens the interval and later raises the payment.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ingreso : MonoBehaviour
{
    public int Nivel;
    public int Valor;
    public float tiempo;
    public int CostoNivel;
    float tiempo2;
    public Administrador admin;
    public Text AumentoTexto;
    public Text CostoNivelTexto;
    public GameObject Boton;
    bool Comprobator;
    void Start()
    {
        tiempo2 = tiempo;
        ActualizarTexto();
        Comprobator = false;
    }

    // Update is called once per frame
    void Update()
    {
        // tiempo2 is the next payout time. It starts at tiempo and is then based on the current
        // tiempo, so an upgrade shortens the gap from the following payout on.
        if (Time.time > tiempo2)
        {
            ingreso();
            tiempo2 = Time.time + tiempo;
        }
    }

    public void ingreso()
    {
        admin.aumento(Valor);
    }

    public void NuevoNivel()
    {
        // This is checked before buying. Purchases made at level 14 and later add 1 to Valor for
        // +750 cost, while earlier ones cut 0.06 s for +15. At level 24 one more purchase can
        // still go through.
        if (Nivel == 14)
        {
            Comprobator = true;
        }
        if (Nivel == 24)
        {
            Boton.SetActive(false);
        }

        
        if (admin.recursos >= CostoNivel && Comprobator == false)
        {
            tiempo = tiempo - 0.06f;
            admin.Descuento(CostoNivel);
            Nivel = Nivel + 1;
            CostoNivel = CostoNivel + 15;
            ActualizarTexto();

            return;
        }
        if (admin.recursos >= CostoNivel && Comprobator == true)
        {
            
            Valor++;
            admin.Descuento(CostoNivel);
            Nivel = Nivel + 1;
            CostoNivel = CostoNivel + 750;
            ActualizarTexto();
          }
        
    }

    private void ActualizarTexto()
    {
        AumentoTexto.text = "Level  " + Nivel;
        CostoNivelTexto.text = "Cost  " + CostoNivel;

    }
}
