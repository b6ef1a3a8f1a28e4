/*
 * Parents any player-, box- or Enemy-tagged object in the trigger to this platform so it moves
 * along with it, and unparents it on leaving.
 */
using UnityEngine;

public class zPlatforma : MonoBehaviour {
    private void OnTriggerStay(Collider other) {
        if (other.gameObject.tag == "player" || other.gameObject.tag == "box" || other.gameObject.tag == "Enemy") {
            other.transform.parent = gameObject.transform;
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "player" || other.gameObject.tag == "box" || other.gameObject.tag == "Enemy") {
            other.transform.parent = null;
        }
    }
}
