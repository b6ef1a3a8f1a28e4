/*
 * Pressure plate: while any collider stays in its trigger, it slides the door toward a raised
 * position and sinks the button 0.2 units. When a collider leaves, both return. Entering or
 * leaving starts the sound, and Update pauses it once the door sits exactly at either end. A
 * static flag shared by all instances is set while a player- or box-tagged collider stays on the
 * plate and cleared when one leaves.
 */
using UnityEngine;

public class zInteractPlatforms : MonoBehaviour {
    public bool activat;
    public GameObject door;
    public GameObject button;
    public float speed;
    public Vector3 directie;
    Vector3 up;
    Vector3 down;
    Vector3 buttonUp;
    Vector3 buttonDown;
    public AudioSource objSound;
    public static bool coly;

    void Start() {
        activat = false;
        // The door's starting position is the lowered end, and the raised end is that position
        // offset by directie.
        up = door.transform.position + directie;
        down = door.transform.position;
        buttonUp = transform.position;
        buttonDown = transform.position + new Vector3(0, -0.2f, 0);
        coly = false;
    }

    void Update() {
        // The button's targets are recomputed each frame from this object's current position, so
        // they follow it if it moves.
        buttonUp = transform.position;
        buttonDown = transform.position + new Vector3(0, -0.2f, 0);
        if (activat) {
            door.transform.position = Vector3.MoveTowards(door.transform.position, up, speed * Time.deltaTime);
            button.transform.position = Vector3.MoveTowards(button.transform.position, buttonDown, 1f * Time.deltaTime);

        } else {
            door.transform.position = Vector3.MoveTowards(door.transform.position, down, speed * Time.deltaTime);
            button.transform.position = Vector3.MoveTowards(button.transform.position, buttonUp, 1f * Time.deltaTime);
        }
        if (door.transform.position == up || door.transform.position == down) {
            objSound.Pause();
        }
    }

    private void OnTriggerEnter(Collider other) {
        objSound.Play();
    }

    private void OnTriggerStay(Collider other) {
        activat = true;
        if (other.gameObject.tag == "player" || other.gameObject.tag == "box") {
            coly = true;
            print("collision");
        }
    }

    private void OnTriggerExit(Collider other) {
        objSound.Play();
        activat = false;
        if (other.gameObject.tag == "player" || other.gameObject.tag == "box") {
            coly = false;
            print("collExit");
        }
    }
}
