/*
 * Moves the player from held directions. Keys or public setters raise four presed flags, and
 * Update turns them into a facing (fata) relative to the target object's rotation and a velocity
 * in the static directie, which FixedUpdate applies. levelToLoad reads dead and zeroes directie at
 * the level exit; Start resets these statics because static fields outlive a scene load. Triggers
 * and collisions handle deaths, key pickup and water, which slows movement and swaps the step
 * clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class playerControl : MonoBehaviour
{
    public GameObject target;
    public GameObject key;
    public GameObject keyMesh;
    public float speed = 5f;

    public bool presed;

    /// <summary>
    /// Within this class only (0,0,-speed) or zero is assigned, so the player always moves along
    /// its own -Z and turning comes from fata.
    /// </summary>
    public static Vector3 directie;
    public Quaternion fata;

    public static bool dead;
    public static bool keyTaken;
    public bool posible;  /* face mortile red posiblie */

    Rigidbody rb;

    public GameObject sange;


    public static bool playerPresed; /* ii place camera sa se uite in directie unde se uita personajul */

    public AudioClip pasi;
    public AudioClip audioWater;
    public AudioClip death;
    public bool presedUp;
    public bool presedDown;
    public bool presedLeft;
    public bool presedRight;
    public bool see; /* cand minge fa o toata capsula si cam sa se uite in directia in care se uita personajul */

    public bool inWater;

    AudioSource audioS;
    public AudioSource audioKey;
    public AudioSource audioDeath;

    public Animator anim;

    public bool godMode;

    /* movement
     https://blog.unity.com/technology/3-ways-to-make-a-character-walk-around-in-unity
       */

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        target = GameObject.Find("target");
        key = GameObject.Find("key");
        presed = false;
        see = false;
        dead = false;
        keyTaken = false;
        playerPresed = false;
        see = false;
        audioS = GetComponent<AudioSource>();
        sange.SetActive(false);
        directie = new Vector3(0, 0, 0);

    }

    void FixedUpdate()
    {
        // Translate works in local space, and Time.deltaTime inside FixedUpdate is the fixed step.
        // At speed 5 and a 0.02 s step the player moves 0.1 units per tick, or 0.04 in water.
        transform.Translate(directie * Time.deltaTime);
    }


    private void Update()
    {
        // Once the level exit stops the timer, input is cleared every frame so the player stays
        // still.
        if (levelToLoad.stopTimer == true)
        {
            NoButton();
        }

        if (inWater)
        {
            audioS.clip = audioWater;
        }
        else
        {
            audioS.clip = pasi;
        }

        transform.rotation = fata;

        // This uses the flags and speed left from the previous frame, because keys and water are
        // read further down, so input takes effect one frame later.
        if (presedUp || presedDown || presedLeft || presedRight)
        {
            directie = new Vector3(0, 0, -speed);
            anim.SetTrigger("isWalking");

            // The step clip is restarted only after it has stopped, so holding a key does not
            // restart it every frame.
            if (!audioS.isPlaying)
            {
                audioS.Pause();
                audioS.Play();
            }
        }
        if (!presedUp && !presedDown && !presedLeft && !presedRight)
        {
            audioS.Pause();
            directie = new Vector3(0, 0, 0);
        }

        if (dead)
        {
            anim.SetTrigger("isDead");

            /* play a death sound */
            if (!audioDeath.isPlaying)
            {
                audioDeath.PlayOneShot(death, 1f);
            }
        }

        if (!presedUp && !presedDown && !presedLeft && !presedRight && !dead)
        {
            anim.SetTrigger("isIdle");
        }

        // Each check overwrites fata, so when several flags are set Right beats Left, Left beats
        // Down and Down beats Up.
        if (presedUp)
        {
            fata = Quaternion.Euler(0, 0, 0) * target.transform.rotation;
        }
        if (presedDown)
        {
            fata = Quaternion.Euler(0, 180, 0) * target.transform.rotation;
        }
        if (presedLeft)
        {
            fata = Quaternion.Euler(0, -90, 0) * target.transform.rotation;
        }
        if (presedRight)
        {
            fata = Quaternion.Euler(0, 90, 0) * target.transform.rotation;
        }

        if (Input.GetButtonDown("F"))
        {
            ActivareManeta();
        }

        /* butoanele, ne miscam doar la apasare */
        if (Input.GetButton("W"))
        {
            // This else-if chain sets at most one flag per frame, in W, S, A, D order, and never
            // clears the others.
            presedUp = true;
        }
        else if (Input.GetButton("S"))
        {
            presedDown = true;
        }
        else if (Input.GetButton("A"))
        {
            presedLeft = true;
        }
        else if (Input.GetButton("D"))
        {
            presedRight = true;
        }
        /* when keys are up then it's not presed */
        else if (Input.GetButtonUp("W") || Input.GetButtonUp("A") || Input.GetButtonUp("S") || Input.GetButtonUp("D"))
        {
            // This is reached only when no movement key is still held, so releasing one of two
            // held keys does not stop the player. The chain below clears only the flag of the
            // released key.
            NoButton();
        }

        if (Input.GetButtonUp("W"))
        {
            presedUp = false;
        }
        else if (Input.GetButtonUp("S"))
        {
            presedDown = false;
        }
        else if (Input.GetButtonUp("A"))
        {
            presedLeft = false;
        }
        else if (Input.GetButtonUp("D"))
        {
            presedRight = false;
        }

        if (inWater)
        {
            speed = 2;
        }
        else
        {
            speed = 5;
        }

        // This runs after the key handling, so any key pressed during a freeze frame is dropped.
        if (levelToLoad.frezeCharacter)
        {
            NoButton();
        }

    }

    /* moving function called from EventTrigger */
    public void ActivareManeta()
    {
        /* sa ramana mutat 0.5 secunde */
        StartCoroutine(UntillUnpresed());
    }

    public void Up()
    {
        presedUp = true;
    }
    public void Down()
    {
        presedDown = true;
    }
    public void Left()
    {
        presedLeft = true;
    }
    public void Right()
    {
        presedRight = true;
    }

    public void NoUp()
    {
        presedUp = false;
    }
    public void NoDown()
    {
        presedDown = false;
    }
    public void NoLeft()
    {
        presedLeft = false;
    }
    public void NoRight()
    {
        presedRight = false;
    }

    /// <summary>
    /// Clears all four flags and directie and pauses the steps; used for death, key release, level
    /// end and freeze.
    /// </summary>
    public void NoButton()
    {
        audioS.Pause();
        presedUp = false;
        presedDown = false;
        presedLeft = false;
        presedRight = false;
        directie = new Vector3(0, 0, 0);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!godMode)
        {
            // Triggers kill only on the Enemy or capcana tags and only outside godMode. The key
            // pickup below still works in godMode.
            if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "capcana")
            {
                sange.SetActive(true);
                dead = true;
                NoButton();
            }
        }

        if (other.gameObject.tag == "key")
        {
            audioKey.Play();
            keyTaken = true;
            key.GetComponent<Collider>().enabled = false;
            keyMesh.SetActive(false);
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (!godMode)
        {
            if (other.gameObject.tag == "Enemy")
            {
                sange.SetActive(true);
                rb.isKinematic = true;  /* in consecinta va opri rbul din a impinge personajul in continuare */
                rb.velocity = Vector3.zero;
                dead = true;
                NoButton();
            }
            if (other.gameObject.tag == "capcana")
            {
                sange.SetActive(true);
                dead = true;
                NoButton();
            }
        }
    }

    /* cand personajul sta in apa */
    void OnCollisionStay(Collision other)
    {
        // inWater is set again on every frame of contact and cleared on exit. Update reads it to
        // pick speed 2 and the water clip.
        if (other.gameObject.tag == "water")
        {
            inWater = true;
        }
    }

    /* cand iese din apa */
    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "water")
        {
            inWater = false;
        }
    }

    IEnumerator UntillUnpresed()
    {
        // Each F press starts its own coroutine, so with overlapping presses the first one to
        // finish sets the flags back to false.
        playerPresed = true;
        see = true;
        print("sa apasa");
        yield return new WaitForSeconds(0.5f);
        playerPresed = false;
        see = false;
        print("sa gata");
    }
}
