/*
 * Sets coly on any trigger or physical contact and clears it on any exit, logging each change.
 * With several contacts, the first to leave clears it.
 */
using UnityEngine;

public class zPinionColl : MonoBehaviour {
    public bool coly;
    void Start() {
        
    }

    void Update() {
        
    }

    private void OnTriggerEnter(Collider other) {
        coly = true;
        print("collision");
    }

    private void OnTriggerExit(Collider other) {
        coly = false;
        print("collExit");
    }

    private void OnCollisionEnter(Collision other) {
        coly = true;
        print("collision");
    }

    private void OnCollisionExit(Collision other) {
        coly = false;
        print("collExit");
    }
}
