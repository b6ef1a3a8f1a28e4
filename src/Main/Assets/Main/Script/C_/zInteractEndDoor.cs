/*
 * With playerControl.keyTaken set, a player collision disables this collider, plays the unloked
 * clip and, a second later, slides door toward its start plus directie; without the key it only
 * plays the loked clip. The sound stops when door arrives.
 */
using System.Collections;
using UnityEngine;

public class zInteractEndDoor : MonoBehaviour {


    public float speed;
    public Vector3 directie;
    Vector3 up;
    public bool opening;
    public GameObject door;

    AudioSource audioS;

    public AudioClip loked;
    public AudioClip unloked;
    // Use this for initialization
    void Start () {

        up = door.transform.position + directie;
        opening = false;
        audioS = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {

        if(opening)
        door.transform.position = Vector3.MoveTowards(door.transform.position, up, speed * Time.deltaTime);

        // MoveTowards returns up itself on its last step, so this equality does become true.
        if (door.transform.position == up)
            audioS.Stop();

        
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        opening = true;
    }

    void OnCollisionEnter(Collision other)
    {
        
        if (other.gameObject.tag == "player" && playerControl.keyTaken)
        {
            // Disabled first, so later contacts cannot replay the clip or restart Wait.
            GetComponent<Collider>().enabled = false;
            audioS.clip = unloked;
            audioS.Play();
            StartCoroutine(Wait());
           
        }

        if(other.gameObject.tag == "player" && !playerControl.keyTaken)
        {
            audioS.clip = loked;
            audioS.Play();
        }






    }
}
