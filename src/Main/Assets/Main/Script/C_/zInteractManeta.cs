/*
 * A lever the player pulls while inside its trigger when playerControl.playerPresed is set. The
 * lever swings between -30 and 30 degrees about Z, and door either slides to its start plus
 * directie (position true) or rotates as i goes from 0 to 90 on the chosen axis. With OnOff each
 * pull toggles action; otherwise a pull only sets it. inMovement blocks new pulls until the door
 * finishes its travel.
 */
using UnityEngine;

public class zInteractManeta : MonoBehaviour {
    private float ungleCurent;
    private float ungleOn = 30;
    private float ungleOff = -30;


    public static bool activation;
    public GameObject door;

    public float speed;
    public float speedRotate;
    Vector3 up;
    Vector3 down;
    public Vector3 directie;
    public float ungleOrientationY;
    public bool inMovement;
    public bool OnOff;
    public bool position;
    public bool coll;
    public int i;
    public bool xRot;
    public bool yRot;
    public bool zRot;
    public float ung;
    public bool action;
    public float plusMinus;

    Vector3 rotatiile;

    AudioSource manSound;
    public AudioSource trapSound;

    // Use this for initialization
    void Start () {

        inMovement = false;
        ungleCurent = ungleOff;
        up = door.transform.position + directie;
        down = door.transform.position;

        manSound = GetComponent<AudioSource>();

        i = 0;
    }
	
	// Update is called once per frame
	void Update () {

        // For example, i of 90, speedRotate 1 and plusMinus -1 give -90 degrees on the chosen
        // axis.
        ung = i * speedRotate;
        transform.rotation = Quaternion.Euler(new Vector3(0, ungleOrientationY, ungleCurent));

        // Uses last frame's rotatiile, which stays zero until an axis flag is set; if several
        // flags are set, z wins over y, and y over x.
        door.transform.rotation = Quaternion.Euler(rotatiile);

        if (xRot)
        {
            rotatiile = new Vector3(ung, 0, 0)*plusMinus;
        }
        if (yRot)
        {
            rotatiile = new Vector3(0, ung, 0) * plusMinus;
        }
        if (zRot)
        {
            rotatiile = new Vector3(0, 0,ung) * plusMinus;
        }
        ManetaMovements();
        // Pulls are ignored while inMovement is true.
        if (playerControl.playerPresed && coll && !inMovement)
        {
            inMovement = true;
            print("coll");
            if (OnOff)
            {
               action = !action;
            }
            else
            {
                action = true;
            }
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "player")
        {
            coll = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "player")
        {
            coll = false;
        }
    }

    public void ManetaMovements()
    {
        // In slide mode i stays 0, and in rotate mode the door stays at down, so each mode's own
        // end position decides when the sound pauses.
        if ((door.transform.position == up || door.transform.position == down) && (i == 0 || i == 90))
        {
            trapSound.Pause();
        }
        else
        {
            if (!trapSound.isPlaying)
               
                trapSound.Play();
        }
        if (OnOff && !action)
        {
            // The lever steps 0.5 degree per frame, not scaled by time, so a full swing takes 120
            // frames; starting at -30 on a 0.5 grid keeps exact matches with 30, -30, 29 and -29
            // reachable.
            if (ungleOff < ungleCurent)
            {
                ungleCurent -= 0.5f;
            }
            else if (ungleOff == ungleCurent)
            {
                ungleCurent = ungleOff;
            }

            // 29 is reached one step after leaving 30, so the click sounds once at the start of
            // the swing down.
            if (ungleCurent == 29f)
            {
                if (!manSound.isPlaying)
                {
                    manSound.Stop();
                    manSound.Play();
                }
            }
        }

        if (action)
        {
            if (ungleOn > ungleCurent)
            {
                ungleCurent += 0.5f;
            }
            else if (ungleOn == ungleCurent)
            {
                ungleCurent = ungleOn;
            }

            if (ungleCurent == -29f)
            {
                if (!manSound.isPlaying)
                {
                    manSound.Stop();
                    manSound.Play();
                }
            }
        }

        if (position)
        {
            if (action)
            {
                door.transform.position = Vector3.MoveTowards(door.transform.position, up, speed * Time.deltaTime);
                if (door.transform.position == up)
                    inMovement = false;


            }
            else if (OnOff)
            {
                // Only OnOff levers bring the door back down; a one-shot lever leaves it up.
                door.transform.position = Vector3.MoveTowards(door.transform.position, down, speed * Time.deltaTime);
                if (door.transform.position == down)
                    inMovement = false;



            }
        }
        else if (!position && Time.timeScale == 1)
        {
            if (action)
            {
                if (i < 90)
                {
                    i += 1;
                    if (i == 90)
                    {
                       
                            inMovement = false;
                    }


                }

            }
            else if (i > 0)
            {
                i -= 1;
                if (i == 0)
                {
                   
                        inMovement = false;
                }
            }
        }
    }
}
