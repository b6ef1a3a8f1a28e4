/*
 * Drives a door and its pressure button: while any collider stays in the trigger the door slides
 * toward its start plus directie and this button sinks 0.2 units, and after exit both return.
 * Counter i counts fixed steps since the last stay and times the sound.
 */
using UnityEngine;

public class zInteractTepi : MonoBehaviour {
    public bool activat;
    public GameObject door;
    public float speed;
    public Vector3 directie;
    Vector3 up;
    Vector3 down;
    Vector3 buttonUp;
    Vector3 buttonDown;
    public AudioSource objSound;
    /// <summary>
    /// Starting above 10 lets the very first entry play the sound.
    /// </summary>
    public float i = 20;

    void Start() {
        activat = false;
        up = door.transform.position + directie;
        down = door.transform.position;
        buttonUp = transform.position;
        buttonDown = transform.position + new Vector3(0, -0.2f, 0);
    }

    private void FixedUpdate() {
        // Stay resets i to 0 each step, so this plays once, ten steps after contact ends.
        if (i == 10) {
            objSound.Play();
        }
        i++;
        if (activat) {
            door.transform.position = Vector3.MoveTowards(door.transform.position, up, speed * Time.deltaTime);
            transform.position = Vector3.MoveTowards(transform.position, buttonDown, 1f * Time.deltaTime);
        } else {
            door.transform.position = Vector3.MoveTowards(door.transform.position, down, speed * Time.deltaTime);
            transform.position = Vector3.MoveTowards(transform.position, buttonUp, 1f * Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (i > 10) {
            objSound.Play();
        }
    }

    private void OnTriggerStay(Collider other) {
        i = 0;
        activat = true;
    }

    private void OnTriggerExit(Collider other) {
        activat = false;
    }
}
