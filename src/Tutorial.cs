/*
 * Presion fires the "Cancel" trigger on every animator in Anims, in array order.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public Animator[] Anims;
    public Animator AnimSeleccionado;
    void Start()
    {
        
    }
    public void Presion()
    {
        for (int i = 0; i < Anims.Length; i++)
        {
            AnimSeleccionado = Anims[i];
            AnimSeleccionado.SetTrigger("Cancel");
        }
    }
}
