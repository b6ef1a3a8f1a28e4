/*
 * Fades blackFadeMaterial's alpha down at one unit per second while the player is inside the
 * trigger and back up after the player leaves; entering restarts the fade from opaque and leaving
 * restarts it from transparent.
 */
using UnityEngine;

public class zBlackTrigger : MonoBehaviour {

    public bool fade;
    public bool fadeBack;
    public Material blackFadeMaterial;

    public float alphaScale;

    // Use this for initialization
    void Start () {

        alphaScale = 1;
        fade = false;
	}
	
	// Update is called once per frame
	void Update () {

        // The material gets the alpha from before this frame's step, so it trails alphaScale by
        // one frame.
        Color color = blackFadeMaterial.color;
        color.a = alphaScale;
        blackFadeMaterial.color = color; 
      

        if (fade && alphaScale > 0.02f)
        {
           
            alphaScale -= 1 * Time.deltaTime;
        }

        if (fadeBack && alphaScale < 1)
        {

            alphaScale += 1 * Time.deltaTime;

        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "player")
        {
            alphaScale = 1;
            fade = true;
            fadeBack = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "player")
        {
            alphaScale = 0;
            fadeBack = true;
            fade = false;
        }
    }
}
