/*
 * Entering the trigger stores 0 under "scene" and deactivates this object. A stored 0, which is
 * also GetInt's default for a missing key, hides scena at start.
 */
using UnityEngine;

public class zSceneOnceFinal : MonoBehaviour {
    public GameObject scena;
    void Start() {
        PlayerPrefs.GetInt("scene");
        

        if (PlayerPrefs.GetInt("scene") == 0) {
            scena.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other) {
        PlayerPrefs.SetInt("scene", 0);
        gameObject.SetActive(false);
    }
}
