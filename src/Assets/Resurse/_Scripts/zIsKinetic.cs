/*
 * Once this body collides with a water-tagged object, Update makes its Rigidbody kinematic for
 * good.
 */
using UnityEngine;

public class zIsKinetic : MonoBehaviour {
    public bool kinet;
    Rigidbody rb;

    void Start() {
        rb = GetComponent<Rigidbody>();
        kinet = false;
    }
    void Update() {
         if(kinet) {
            rb.isKinematic = true;
        }
    }
    private void OnCollisionEnter(Collision other) {
        if(other.gameObject.tag == "water") {
            kinet = true;
        }
    }
}
