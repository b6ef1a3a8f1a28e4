/*
 * Pressure button: while any collider stays in its trigger, it counts i up one per frame to 360,
 * lowers button and raises one door by directie; once the trigger is left, it counts i back to 0,
 * returns button and lowers that door. i drives the middle gear about Y and the moving door's gear
 * in reverse. The moving door is doorD unless the static zInteractPlatforms.coly is set, in which
 * case doorS moves.
 */
using UnityEngine;

public class zButtonPinioane : MonoBehaviour {

    public GameObject pinionM;
    public GameObject pinionS;
    public GameObject pinionD;

    public GameObject button;
    public bool activat;

    public bool dreapta;
    public GameObject doorS;
    public GameObject doorD;
    Vector3 buttonUp;
    Vector3 buttonDown;

    Vector3 upD;
    Vector3 downD;

    Vector3 upS;
    Vector3 downS;

    Vector3 rotatiile;
    public Vector3 directie;

    public int i;

    public float speed;

    public AudioSource objSound;


    // Use this for initialization
    void Start()
    {

        activat = false;
        dreapta = true;



        // The raised and lowered targets for both doors are fixed at Start from each door's
        // initial position.
        upD = doorD.transform.position + directie;
        downD = doorD.transform.position;
        upS = doorS.transform.position + directie;
        downS = doorS.transform.position;

        i = 0;
    }

    // Update is called once per frame
    void Update()
    {
       
        // The sound runs only while i is between its ends, 0 and 360.
        if (i == 0 || i == 360)
            objSound.Stop();
        else
        {
            if (!objSound.isPlaying)
                objSound.Play();
        }

        buttonUp =  transform.position;
        buttonDown = transform.position +new Vector3(0, -0.2f, 0);

        // The gear uses last frame's rotatiile before it is rebuilt, so it trails i by one frame.
        pinionM.transform.rotation = Quaternion.Euler(rotatiile);
        rotatiile = new Vector3(0, i, 0);

        if (activat)
        {
            // i steps once per frame, not per second, and only at a timeScale of exactly 1; 360
            // steps take six seconds at 60 frames per second.
            if (i < 360 && Time.timeScale == 1)
            {
                i += 1;

            }

            button.transform.position = Vector3.MoveTowards(button.transform.position, buttonDown, 1 * Time.deltaTime);

            // The door that is not chosen stays where it is, so a change of dreapta mid-travel
            // leaves it partway.
            if (dreapta)
            {
                doorD.transform.position = Vector3.MoveTowards(doorD.transform.position, upD, speed * Time.deltaTime);
                pinionD.transform.rotation = Quaternion.Euler(-rotatiile);
            }

            else if (!dreapta)
            {
                doorS.transform.position = Vector3.MoveTowards(doorS.transform.position, upS, speed * Time.deltaTime);
                pinionS.transform.rotation = Quaternion.Euler(-rotatiile);
            }
        }

        else if (!activat)
        {
            if (i > 0 && Time.timeScale == 1)
            {
                i -= 1;
            }

            button.transform.position = Vector3.MoveTowards(button.transform.position, buttonUp, 1 * Time.deltaTime);

            if (dreapta)
            {
                doorD.transform.position = Vector3.MoveTowards(doorD.transform.position, downD, speed * Time.deltaTime);
                pinionD.transform.rotation = Quaternion.Euler(-rotatiile);
            }

            else if (!dreapta)
            {
                doorS.transform.position = Vector3.MoveTowards(doorS.transform.position, downS, speed * Time.deltaTime);
                pinionS.transform.rotation = Quaternion.Euler(-rotatiile);
            }
        }


        if (zInteractPlatforms.coly)
        {
            dreapta = false;
        }
        else if(!zInteractPlatforms.coly)
        {
            dreapta = true;
        }
    }


    void OnTriggerEnter(Collider other)
    {
      
    }

    void OnTriggerStay(Collider other)
    {
        activat = true;
    }

    void OnTriggerExit(Collider other)
    {
        activat = false;
    }
}
