/*
 * Sells bullet damage upgrades, paying through the shared Administrador and showing the multiplier
 * and the next price.
 */
using UnityEngine;
using UnityEngine.UI;

public class DañoMunicion : MonoBehaviour {

    //Variables
    public float DañoMuniciones;
    public int CostoNivel;
    public Administrador admin;
    public Text DañoTexto;
    public Text CostoNivelTexto;

    // Use this for initialization
    void Start () {
        ActualizarTexto();
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void NuevoNivel()
    {
        // Each purchase adds 0.5 to the multiplier and 500 to the price, so x1 at cost 500 becomes
        // x1.5 at cost 1000. Without enough resources nothing changes.
        if (admin.recursos >= CostoNivel)
        {
            admin.Descuento(CostoNivel);
            DañoMuniciones += 0.5f;
            CostoNivel += 500;
            ActualizarTexto();
        }
    }

    void ActualizarTexto()
    {

        DañoTexto.text = "Bullets Dmg  x " + DañoMuniciones;
        CostoNivelTexto.text = "Cost  " + CostoNivel;
    }
}
