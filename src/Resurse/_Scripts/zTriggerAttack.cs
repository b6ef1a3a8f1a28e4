/*
 * Static attack flag read by zMummy, shared by every instance. It is set while a player-tagged
 * collider is inside this trigger, cleared on leaving, and reset in Start.
 */
using UnityEngine;

public class zTriggerAttack : MonoBehaviour {
    public static bool attack;
    void Start() {
        attack = false;
    }

    void Update() {
        
    }

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "player") {
            attack = true;
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "player") {
            attack = false;
        }
    }
}
