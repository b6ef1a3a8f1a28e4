/*
 * colision is set while this object touches a platforma-tagged object, and only that object's exit
 * clears it.
 */
using UnityEngine;

public class zPlatformaCollision : MonoBehaviour {
    public bool colision;
    void Start() {
        
    }

    void Update() {
        
    }

    private void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "platforma") {
            colision = true;
        }
    }

    private void OnCollisionExit(Collision other) {
        if (other.gameObject.tag == "platforma") {
            colision = false;
        }
    }
}
