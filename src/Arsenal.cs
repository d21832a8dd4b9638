/*
 * Manages soldier weapon selection and random weapon unlocks, stored through SaveLoad. One second
 * after Start, CargandoDatos copies the saved unlock flags, where 1 means unlocked, into
 * DesbloqueoSoldado, and Cargando shows only the unlocked weapons. Compra needs at least 200 saved
 * support points and picks a random weapon, taking the first locked one instead if that pick is
 * already unlocked. It then marks the weapon, updates the counter, calls Admin.Compra, shows the
 * weapon's unlock image and message, and saves. SeleccionArmaSoldado records the choice in
 * progress and highlights one selection image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Arsenal : MonoBehaviour {
    public SaveLoad SaveLoadScript;
    public GameObject[] ArmasSoldado;
    public int[] DesbloqueoSoldado;
    public int ArmasDesbloqueadas;
    public GameObject[] ImagenSeleccion;
    public int ArmaSoldado;
    public int ArmaSoporte;
    public GameObject Mensaje;
    public Text Texto;
    public GameObject [] ImagenSeleccionDesbloqueo;
    public GameObject FondoSeleccionDesbloqueo;
    public Admin AdminScript;
    void Start(){
        // The value stays 1 until the delayed load replaces it with the saved count, so a Compra
        // within the first second compares against 1.
        ArmasDesbloqueadas = 1;
        Invoke("CargandoDatos",1f);
    }
    void Update(){
        
    }
    /// <summary>
    /// NumeroSeleccion must be a valid index into ImagenSeleccion; all images are hidden first, so
    /// exactly one stays visible.
    /// </summary>
    public void SeleccionArmaSoldado(int NumeroSeleccion){
        ArmaSoldado = NumeroSeleccion;
        SaveLoadScript.Progress.ArmaSoldado = NumeroSeleccion;
        for(int i=0; i<ImagenSeleccion.Length;i++){
            ImagenSeleccion[i].SetActive(false);
        }
        ImagenSeleccion[NumeroSeleccion].SetActive(true);
    }
    public void SeleccionArmaSoporte(int NumeroSeleccion){
        ArmaSoporte = NumeroSeleccion;
    }

    public void Compra(){
        if(SaveLoadScript.Progress.SupporPoints >= 200){
            // Buying stops once every weapon is unlocked.
            if(ArmasDesbloqueadas < ArmasSoldado.Length){
                // For example, with 5 weapons and 3 unlocked, i may land on an unlocked slot; the
                // loop below then unlocks the lowest-index locked slot, so each purchase unlocks
                // one weapon as long as some flag is still 0.
                int i = Random.Range(0,ArmasSoldado.Length);
                if(DesbloqueoSoldado[i]== 1){
                    print("Numero Duplicado...Reintentando...");
                    for(int y= 0; y < ArmasSoldado.Length; y++){
                        if(DesbloqueoSoldado[y]== 0){
                            DesbloqueoSoldado[y]= 1;
                            SaveLoadScript.Progress.ArmasSoldadoGuardado[y] = 1;
                            ArmasSoldado[y].SetActive(true);
                            ArmasDesbloqueadas += 1;
                            SaveLoadScript.Progress.ArmasDesbloqueadas = ArmasDesbloqueadas;
                            AdminScript.Compra();
                            for(int j=0;j<ImagenSeleccionDesbloqueo.Length;j++){
                                ImagenSeleccionDesbloqueo[j].SetActive(false);
                            }
                            ImagenSeleccionDesbloqueo[y].SetActive(true);
                            FondoSeleccionDesbloqueo.SetActive(true);
                            Texto.text="Weapons Unlock";
                            Mensaje.SetActive(true);
                            SaveLoadScript.Save();
                            break;
                        }
                    }
                }else{
                    DesbloqueoSoldado[i]= 1;
                    SaveLoadScript.Progress.ArmasSoldadoGuardado[i] = 1;
                    ArmasSoldado[i].SetActive(true);
                    ArmasDesbloqueadas += 1;
                    SaveLoadScript.Progress.ArmasDesbloqueadas = ArmasDesbloqueadas;
                    AdminScript.Compra();
                     for(int j=0;j<ImagenSeleccionDesbloqueo.Length;j++){
                                ImagenSeleccionDesbloqueo[j].SetActive(false);
                            }
                        ImagenSeleccionDesbloqueo[i].SetActive(true);
                     FondoSeleccionDesbloqueo.SetActive(true);
                        Texto.text="Weapons Unlock";
                        Mensaje.SetActive(true);
                    SaveLoadScript.Save();
                }
            }else{
                Mensaje.SetActive(true);
                Texto.text="All Weapons Unlock";
            }
        }else{
            Mensaje.SetActive(true);
            Texto.text="Insufficient SP";
        }
    }
    /// <summary>
    /// Reads ArmasSoldadoGuardado for every index of ArmasSoldado, so the saved array and
    /// DesbloqueoSoldado must each be at least that long.
    /// </summary>
    private void CargandoDatos(){
        for(int i = 0; i<ArmasSoldado.Length; i++){
            DesbloqueoSoldado[i]=SaveLoadScript.Progress.ArmasSoldadoGuardado[i];
        }
        ArmasDesbloqueadas = SaveLoadScript.Progress.ArmasDesbloqueadas;
        Cargando();
    }
    private void Cargando(){
        for( int i = 0; i < ArmasSoldado.Length; i++){
            if(DesbloqueoSoldado[i]==1){
                ArmasSoldado[i].SetActive(true);
            }else{
                ArmasSoldado[i].SetActive(false);
            }
        }
    }
}
