/*
 * When a collider tagged with tagu (set to "capcana" at start) enters, a copy of mummye spawns at
 * this object's starting position and rotation, and this object is destroyed about two seconds
 * later. Once dead, tagu changes, so later hits spawn no more copies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zMummyDedResp : MonoBehaviour {
    public bool dead;
    public GameObject mummye;
    Vector3 startPos;
    public string tagu;
    Quaternion startRot;
    // Start is called before the first frame update
    void Start() {
        dead = false;
        startPos = transform.position;
        startRot = transform.rotation;
        tagu = "capcana";
    }

    IEnumerator Replacing() {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update() {
        if (dead) {
            print("mergeeeeee");
            StartCoroutine(Replacing());
            tagu = "altceva";
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == tagu) {
            Instantiate(mummye, startPos, startRot);
            dead = true;
        }
    }
}
