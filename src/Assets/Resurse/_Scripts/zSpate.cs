/*
 * Sets the static mummyDead flag when a capcana-tagged collider enters, then disables its collider
 * so it fires once; Awake resets both.
 */
using UnityEngine;

public class zSpate : MonoBehaviour {
    public static bool mummyDead;
    private void Awake() {
        GetComponent<Collider>().enabled = true;
        mummyDead = false;
    }
    void Update() {
        
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "capcana") {
            mummyDead = true;
            GetComponent<Collider>().enabled = false;
        }
    }
}
