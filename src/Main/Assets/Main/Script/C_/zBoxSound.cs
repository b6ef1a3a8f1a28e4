/*
 * Plays objSound while the object has moved since the previous frame, pauses it while the object
 * is still, and destroys the object when it enters a trigger tagged deadGround.
 */
using UnityEngine;

public class zBoxSound : MonoBehaviour {

    public AudioSource objSound;
    public Vector3 velocity;
    Vector3 lastPosition;

    // Use this for initialization
    void Start () {


    }
	
	// Update is called once per frame
	void Update () {

        if (velocity != Vector3.zero)
        {
            if (!objSound.isPlaying)
                objSound.Play();
        }
        else
        {
            objSound.Pause();
        }


        // Measured after the check, so the sound follows last frame's motion.
        velocity = lastPosition - transform.position;
        lastPosition = transform.position;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "deadGround")
        {
            Destroy(gameObject);
        }
    }
}
