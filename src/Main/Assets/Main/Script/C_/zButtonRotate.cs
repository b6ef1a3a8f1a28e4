/*
 * While any collider stays in the trigger, rotates obj by rotatiile times speed times 100 degrees
 * per second and keeps objSound playing; any exit pauses the sound and stops the rotation.
 */
using UnityEngine;

public class zButtonRotate : MonoBehaviour {

    public bool activat;
    public GameObject obj;
    public float speed;

    public Vector3 rotatiile;
    public AudioSource objSound;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (activat)
        {
            obj.transform.Rotate(rotatiile * speed * 100 * Time.deltaTime);
        }
    }
    void OnTriggerStay(Collider other)
    {
        activat = true;
        if (!objSound.isPlaying)
            objSound.Play();
    }

    void OnTriggerExit(Collider other)
    {
        objSound.Pause();
        activat = false;

    }
}
