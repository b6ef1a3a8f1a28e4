/*
 * Walks an enemy along its local forward axis, facing +90 or -90 degrees about Y depending on
 * inainte. Touching a gate flips that heading and pauses the enemy idle for about two seconds.
 * Touching a trap also pauses it and marks it dead, but the death sound and animation run only if
 * canDie is set. Each frame, the animation triggers and the walking sound follow the wait flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zMummySenzor : MonoBehaviour {
    public bool wait;
    public bool inainte;
    public bool dead;
    public float speed;
    public float directie;
    public Animator anim;
    public AudioSource audioMers;
    public AudioSource audioDeath;
    public bool canDie;
    void Start() {
        dead = false;
        anim.SetTrigger("isIdle");
    }

    void Update() {
        // This scales the step by frame time: at 60 fps it is about 0.0167, so the body moves
        // speed units per second.
        directie = 1 * Time.deltaTime;
        if (wait) {
            StartCoroutine(Revers());
            anim.SetTrigger("isIdle");
            audioMers.Pause();
        } else {
            transform.Translate(0, 0, directie * speed);
            anim.SetTrigger("isWalking");
            if (!audioMers.isPlaying) {
                audioMers.Play();
            }
        }

        if (inainte) {
            transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        } else {
            transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
        }

        if (dead && canDie) {
            if (!audioDeath.isPlaying) {
                audioDeath.Play();
            }
            anim.SetTrigger("isDead");
        }
    }

    private void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "gate") {
            wait = true;
            inainte = !inainte;
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "capcana") {
            wait = true;
            dead = true;
        }

        if (other.gameObject.tag == "gate") {
            wait = true;
            inainte = !inainte;
        }
    }

    IEnumerator Revers() {
        yield return new WaitForSeconds(2);
        wait = false;
    }
}
