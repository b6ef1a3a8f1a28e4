/*
 * Touching the trigger raises the door by directie. Half a second later the door is let sink back,
 * and this trigger object moves 1 unit below where it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zInteractTepiDez : MonoBehaviour {
    public bool activat;
    public GameObject door;
    public float speed;
    public Vector3 directie;
    Vector3 up;
    Vector3 down;
    Vector3 pos;
    public AudioSource objSound;

    void Start() {
        activat = false;
        up = door.transform.position + directie;
        down = door.transform.position;
        // The drop target is computed once at start, so every later trigger sends the object to
        // the same spot.
        pos = transform.position - new Vector3(0, 1f, 0);
    }

    /// <summary>
    /// Because this runs in FixedUpdate, Time.deltaTime is the fixed physics step, so speed is
    /// units per second of physics time.
    /// </summary>
    private void FixedUpdate() {
        if (activat) {
            door.transform.position = Vector3.MoveTowards(door.transform.position, up, speed * Time.deltaTime);
        } else {
            door.transform.position = Vector3.MoveTowards(door.transform.position, down, speed * Time.deltaTime);
        }
    }
    IEnumerator Dezactivare() {
        yield return new WaitForSeconds(0.5f);
        activat = false;
        transform.position = pos;
    }
    private void OnTriggerEnter(Collider other) {
        objSound.Play();
        activat = true;
        StartCoroutine(Dezactivare());
    }
   
}
