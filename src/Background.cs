/*
 * Scrolls the RawImage horizontally by one full texture width every 55 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Background : MonoBehaviour {
    public RawImage Background1;

    void Start(){
        
    }
    void Update(){
        Background1.uvRect = new Rect(1f * Time.time/55f,0f,1f,1f);
    }

}
