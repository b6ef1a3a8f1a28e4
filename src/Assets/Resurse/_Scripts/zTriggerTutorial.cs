/*
 * Shows the tutorial while the player is in the trigger and the game isn't paused, and hides it
 * whenever gameMenu.pause is set. Once the player leaves, it hides the tutorial and disables the
 * collider for good.
 */
using UnityEngine;

public class zTriggerTutorial : MonoBehaviour {
    public GameObject tutorial;
    void Start() {
        tutorial.SetActive(false);
    }

    void Update() {
        if (gameMenu.pause) {
            tutorial.SetActive(false);
        }
    }

    private void OnTriggerStay(Collider other) {
        if (other.gameObject.tag == "player" && !gameMenu.pause) {
            tutorial.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "player") {
            tutorial.SetActive(false);
            GetComponent<Collider>().enabled = false;
        }
    }
}
