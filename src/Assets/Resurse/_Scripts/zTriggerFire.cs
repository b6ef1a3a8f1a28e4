/*
 * Once all seven fire objects are above y = -0.5, lowers platf by directie, playing trapSound
 * while it moves and stopping it on arrival.
 */
using UnityEngine;

public class zTriggerFire : MonoBehaviour {
    public GameObject fire1;
    public GameObject fire2;
    public GameObject fire3;
    public GameObject fire4;
    public GameObject fire5;
    public GameObject fire6;
    public GameObject fire7;
    public GameObject platf;
    public float speed;
    public Vector3 directie;
    public bool action;
    Vector3 down;
    public AudioSource trapSound;
    void Start() {
        action = false;
        // The target is fixed at start from the platform's initial position.
        down = platf.transform.position + directie;
    }

    void Update() {
        // This is recomputed every frame, so if any fire object drops to -0.5 or below, the
        // platform halts where it is instead of returning.
        action = fire1.transform.position.y > -0.5
            && fire2.transform.position.y > -0.5
            && fire3.transform.position.y > -0.5
            && fire4.transform.position.y > -0.5
            && fire5.transform.position.y > -0.5
            && fire6.transform.position.y > -0.5
            && fire7.transform.position.y > -0.5;
        if (action) {
            platf.transform.position = Vector3.MoveTowards(platf.transform.position, down, speed * Time.deltaTime);
            if (platf.transform.position == down) {
                trapSound.Stop();
            } else {
                if (!trapSound.isPlaying) {
                    trapSound.Play();
                }
            }
        }
    }
}
