/*
 * Sells loader upgrades: NuevoNivel spends resources through the shared Administrador, raises the
 * level and the next price, and redraws both labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cargadores : MonoBehaviour {

    //Variables
    public int NivelCargadores;
    public int CostoNivel;
    public Administrador admin;
    public Text CargadoresTexto;
    public Text CostoNivelTexto;

    // Use this for initialization
    void Start () {
        ActualizarTexto();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void NuevoNivel()
    {
        // The price grows by 500 per purchase, so a cost of 1000 becomes 1500 after buying.
        // Without enough resources nothing changes.
        if (admin.recursos >= CostoNivel)
        {
            admin.Descuento(CostoNivel);
            NivelCargadores += 1;
            CostoNivel += 500;
            ActualizarTexto();
        }
    }

    void ActualizarTexto()
    {
        CargadoresTexto.text = "Loaders  " + NivelCargadores;
        CostoNivelTexto.text = "Cost  " + CostoNivel;
    }
}
