/*
 * Scrolls apa's main texture up by 1/speed each frame, so at speed 150 it moves one full texture
 * length every 150 frames.
 */
using UnityEngine;

public class zWaterFalling : MonoBehaviour {
    public Material apa;
    float i;
    public float speed = 150;
    void Start() {
        
    }

    void Update() {
        i++;
        apa.SetTextureOffset("_MainTex",  Vector2.up * i / speed);
    }
}
