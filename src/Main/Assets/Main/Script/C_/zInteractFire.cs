/*
 * While any collider stays in the trigger, door slides toward its start plus directie at speed and
 * button sinks 0.2 units at one unit per second; otherwise both return to their Start positions.
 */
using UnityEngine;

public class zInteractFire : MonoBehaviour {

    public bool activat;
    public GameObject door;
    public GameObject button;
    public float speed;
    public Vector3 directie;
    Vector3 up;
    Vector3 down;

    Vector3 buttonUp;
    Vector3 buttonDown;

    public AudioSource objSound;

    // Use this for initialization
    void Start () {

        activat = false;
        // Targets are fixed once from the starting positions.
        up = door.transform.position + directie;
        down = door.transform.position;

        buttonUp = button.transform.position;
        buttonDown = button.transform.position+ new Vector3(0,-0.2f,0);


    }
	
	// Update is called once per frame
	void Update () {

      

        if (activat)
        {
            door.transform.position = Vector3.MoveTowards(door.transform.position, up, speed * Time.deltaTime);

          

                button.transform.position = Vector3.MoveTowards(button.transform.position, buttonDown, 1 * Time.deltaTime);
          
        }
        else
        {
            door.transform.position = Vector3.MoveTowards(door.transform.position, down, speed * Time.deltaTime);

            button.transform.position = Vector3.MoveTowards(button.transform.position, buttonUp, 1 * Time.deltaTime);
        }
    }


    /// <summary>
    /// No tag is checked: any collider holds the door open, and any exit closes it even if another
    /// collider is still inside.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        activat = true;
    }

    void OnTriggerExit(Collider other)
    {
        activat = false;

    }
}
