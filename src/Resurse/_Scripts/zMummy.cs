/*
 * Enemy that patrols between its start position and start plus directie, and walks toward the
 * player while the static zTriggerAttack.attack flag is set. After a chase, it idles until the
 * per-frame counter returning exceeds timeToIdle * 100, then patrols again. Touching a
 * capcana-tagged object starts WaitDead, and once dead is set, Update only runs Dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zMummy : MonoBehaviour {
    /// <summary>
    /// This counts frames, not seconds: timeToIdle 3 means 300 frames, or five seconds at 60 fps.
    /// </summary>
    public float returning;
    public bool dead;
    public GameObject player;
    public float speed;
    public float speedAttack;
    public Vector3 directie;
    Vector3 pointA;
    Vector3 pointB;
    Vector3 pointAttack;
    /// <summary>
    /// Patrol direction: true walks to pointA and false to pointB. The Wait coroutines flip it
    /// after time seconds at each end.
    /// </summary>
    public bool firstMove;
    public float time;
    public float timeToIdle;
    public AudioClip attack;
    public AudioClip death;
    public AudioSource audioAttack;
    public AudioSource audioDeath;
    public AudioSource audioMers;
    Rigidbody rb;
    public Animator anim;
    void Start() {
        returning = 1;
        dead = false;
        pointA = transform.position;
        pointB = transform.position + directie;
        rb = GetComponent<Rigidbody>();
        transform.LookAt(pointB);
    }

    void Update() {
        pointAttack = player.transform.position;
        returning++;
        if (dead) {
            Dead();
        }
        else if (!dead) {
            if (!zTriggerAttack.attack) {
                if (returning > timeToIdle * 100) {
                    NotAttack();
                } else {
                    anim.SetTrigger("isIdle");
                    
                }
            }
            if (zTriggerAttack.attack) {
                // Resetting the counter restarts the idle delay that follows once the player
                // leaves.
                returning = 1;
                Attack();
            } 
        }
    }

    IEnumerator Wait() {
        yield return new WaitForSeconds(time);
        firstMove = false;
    }

    IEnumerator Wait2() {
        yield return new WaitForSeconds(time);
        firstMove = true;
    }
    void Attack() {
        anim.SetTrigger("isWalking");
        if (!audioAttack.isPlaying) {
            audioAttack.Play();
        }
        transform.LookAt(player.transform.position);
        transform.position = Vector3.MoveTowards(transform.position, pointAttack, speedAttack * Time.deltaTime);
        if (!audioMers.isPlaying) {
            audioMers.Play();
        }
    }

    /// <summary>
    /// At an end, the enemy stops, idles, faces the other end and starts a coroutine that flips
    /// firstMove after time seconds. It stays on that end meanwhile, so the coroutine is started
    /// again each frame until the first one flips the flag.
    /// </summary>
    void NotAttack() {
        if (firstMove) {
            transform.position = Vector3.MoveTowards(transform.position, pointA, speed * Time.deltaTime);
            if (transform.position == pointA) {
                audioMers.Stop();
                anim.SetTrigger("isIdle");
                transform.LookAt(pointB);
                StartCoroutine(Wait());
            } else {
                anim.SetTrigger("isWalking");
                if (!audioMers.isPlaying) {
                    audioMers.Play();
                }
            }
            
        }

        if (!firstMove) {
            transform.position = Vector3.MoveTowards(transform.position, pointB, speed * Time.deltaTime);
            if (transform.position == pointB) {
                audioMers.Stop();
                anim.SetTrigger("isIdle");
                transform.LookAt(pointA);
                StartCoroutine(Wait2());
            } else {
                anim.SetTrigger("isWalking");
                if (!audioMers.isPlaying) {
                    audioMers.Play();
                }
            }
            
        }
    }

    /// <summary>
    /// Death runs in two stages. After 0.4 s the sound plays and dead is set; one second later the
    /// sound is muted, the body made kinematic with zero velocity, and the collider disabled.
    /// </summary>
    IEnumerator WaitDead() {
        yield return new WaitForSeconds(0.4f);
        audioDeath.Play();
        dead = true;
        yield return new WaitForSeconds(1);
        audioDeath.volume = 0;
        rb.isKinematic = true;
        rb.velocity = Vector3.zero;
        GetComponent<Collider>().enabled = false;
    }
    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "capcana") {
            StartCoroutine(WaitDead());

        }
    }

    private void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "capcana") {
            StartCoroutine(WaitDead());
        }
    }

    /// <summary>
    /// Collapsing every target onto the current position leaves any later MoveTowards toward them
    /// with nowhere to go.
    /// </summary>
    void Dead() {
        audioMers.Stop();
        pointA = transform.position;
        pointB = transform.position;
        pointAttack = transform.position;
        anim.SetTrigger("isDead");
        
    }
   
}
