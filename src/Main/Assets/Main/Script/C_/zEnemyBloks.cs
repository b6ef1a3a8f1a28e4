/*
 * Moves the object back and forth between its start position and start plus directie at speed
 * units per second, pausing time seconds at each end. Start records both endpoints, and Update
 * steps toward the one chosen by firstMove. On the frame it arrives, it plays the AudioSource and
 * starts a coroutine that flips firstMove after the pause.
 */
using System.Collections;
using UnityEngine;

public class zEnemyBloks : MonoBehaviour {

    public float speed;
    Vector3 up;
    Vector3 down;
    public Vector3 directie;
    public bool firstMove;
    public float time;

    AudioSource audioS;
   
    // Use this for initialization
    void Start()
    {

        up = transform.position + directie;
        down = transform.position;

        firstMove = true;

        audioS = GetComponent<AudioSource>();

    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(time);
        firstMove = false;
    }

    IEnumerator Wait2()
    {
        yield return new WaitForSeconds(time);
        firstMove = true;
    }

    // Update is called once per frame
    void Update()
    {

       
        if (firstMove)
        {
            bool moving = transform.position != up;
            transform.position = Vector3.MoveTowards(transform.position, up, speed * Time.deltaTime);

            // moving is taken before the step, so the sound and coroutine fire once on arrival,
            // not every frame spent waiting at the end.
            if (moving && transform.position == up)
            {
                audioS.Play();
                StartCoroutine(Wait());
            }
        }

        if (!firstMove)
        {
            bool moving = transform.position != down;
            transform.position = Vector3.MoveTowards(transform.position, down, speed * Time.deltaTime);

            if (moving && transform.position == down)
            {
                audioS.Play();
                StartCoroutine(Wait2());
            }
        }
    }
}
