/*
 * Keeps a camera rig on the player and turns it in 90-degree yaw steps on Q and E. Update eases
 * the rig toward wantedRot while the child camera looks just above the rig. buttons blocks new
 * turns until the UntillPres coroutine sets it back to true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camMovement : MonoBehaviour
{
    public GameObject player;
    public GameObject cam;
    Quaternion wantedRot;
    public bool buttons;
    public float smoth = 100; // cat de rapid merge
    public float time = 1;
    public float high = 5; /* peste capu personajului asta e */

    // Start is called before the first frame update
    void Start()
    {

        player = GameObject.Find("Player");
        cam = GameObject.Find("Camera");
        wantedRot = transform.rotation;
        buttons = true;
    }

    IEnumerator UntillPres()
    {
        yield return new WaitForSeconds(time);
        buttons = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Q"))
        {
            CameraLeft();
        }


        if (Input.GetButtonDown("E"))
        {
            CameraRight();
        }

        transform.position = player.transform.position;
        // At smoth = 100 degrees per second a 90-degree turn takes 0.9 s, just under the default 1
        // s lockout in time.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, wantedRot, smoth * Time.deltaTime);

        cam.transform.LookAt(transform.position + new Vector3(0, 2, 0));

        /* 2 e inaltimea la care se uita */
    }

    public void CameraRight()
    {
        if (buttons)
        {
            // Multiplying on the left turns about world up, so presses stack: two presses give 180
            // degrees.
            wantedRot = Quaternion.AngleAxis(90, Vector3.up) * wantedRot;
            StartCoroutine(UntillPres());
            buttons = false;
        }
    }

    public void CameraLeft()
    {
        if (buttons)
        {
            wantedRot = Quaternion.AngleAxis(-90, Vector3.up) * wantedRot;
            StartCoroutine(UntillPres());
            buttons = false;
        }
    }
}
