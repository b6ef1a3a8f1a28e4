/*
 * Swings the object between 60 and -60 degrees about its Z axis at speed degrees per second, at a
 * fixed Y yaw, and plays the swing sound as the angle passes the middle.
 */
using UnityEngine;

public class zAxe : MonoBehaviour {


    private float ungleCurent;
    private float ungleOn = 60;
    private float ungleOff = -60;
    public float speed = 1f;
    public float ungleOrientationY;

    bool on;
    public AudioSource axeSound;


	// Use this for initialization
	void Start () {

        ungleCurent = ungleOn;
        
	}
	
	// Update is called once per frame
	void Update () {

        transform.rotation = Quaternion.Euler(new Vector3(0, ungleOrientationY, ungleCurent));

        if (on)
        {
            ungleCurent -= (1) * speed * Time.deltaTime;
        }
        else if (!on)
        {
            ungleCurent += (1) * speed * Time.deltaTime;
        }

        // The direction flips only after a limit is passed, so the angle may overshoot it by one
        // frame's step.
        if (ungleCurent >= ungleOn)
        {
            on = true;
        }
        else if (ungleCurent <= ungleOff)
        {
            on = false;
        }

        if (ungleCurent < 5 && ungleCurent > -5 && !axeSound.isPlaying)
        {
            axeSound.Play();
        }
       
	}
}
