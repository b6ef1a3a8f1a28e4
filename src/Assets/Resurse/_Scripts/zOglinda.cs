/*
 * While nonstop is set, spawns a copy of foc at focStart once per second with focStart's latest
 * rotation. FireRate clears nonstop while it waits, so Update starts no second coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zOglinda : MonoBehaviour {
    public GameObject foc;
    public Transform focStart;
    Transform focStartPos;
    Quaternion focStartRot;
    public bool nonstop;

    void Start() {
        
    }

    void Update() {
        focStartRot = focStart.transform.rotation;
        if (nonstop) {
            StartCoroutine(FireRate());
        }
    }

    IEnumerator FireRate() {
        nonstop = false;
        yield return new WaitForSeconds(1);
        Instantiate(foc, focStart.position, focStartRot);
        nonstop = true;
    }
}
