using UnityEngine;

public class Opciones : MonoBehaviour
{
    public GameObject SonidoON;
    public GameObject SonidoOFF;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The ON button hides itself and shows OFF, so only the opposite action is offered.
    /// </summary>
    public void SonidoOn()
    {
        SonidoON.SetActive(false);
        SonidoOFF.SetActive(true);
        AudioListener.volume = 1;
    }
    /// <summary>
    /// Mutes all audio globally by zeroing the listener volume.
    /// </summary>
    public void SonidoOff()
    {
        SonidoON.SetActive(true);
        SonidoOFF.SetActive(false);
        AudioListener.volume = 0;
    }
}
