/*
 * Plays the clip when the player enters. Any exit disables the collider for good, and also
 * disables the AudioSource (stopping it) unless final is set.
 */
using UnityEngine;

public class zTriggerSound : MonoBehaviour {
    public bool final;
    AudioSource audioEff;
    void Start() {
        audioEff = GetComponent<AudioSource>();
    }

    void Update() {
        
    }

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "player") {
            audioEff.Play();
        }
    }

    private void OnTriggerExit(Collider other) {
        GetComponent<Collider>().enabled = false;
        if (!final) {
            GetComponent<AudioSource>().enabled = false;
        }
    }
}
