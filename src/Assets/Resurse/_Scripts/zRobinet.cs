/*
 * Hides apa at start and shows it for good once anything enters the trigger.
 */
using UnityEngine;

public class zRobinet : MonoBehaviour {
    public GameObject apa;
    void Start() {
        apa.SetActive(false);
    }

    void Update() {
        
    }

    private void OnTriggerEnter(Collider other) {
        apa.SetActive(true);
    }
}
