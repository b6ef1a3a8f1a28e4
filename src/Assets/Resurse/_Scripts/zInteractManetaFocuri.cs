/*
 * Lever: when the player is in its trigger and playerControl.playerPresed is set, it toggles
 * action and moves three objects, each between its starting position and that position plus
 * directie. Update first reads which end each object sits at, then tilts the handle toward +30 or
 * -30 degrees, then steps each object toward the opposite end. inMovement is cleared on arrival,
 * and presses are ignored while it is true.
 */
using UnityEngine;

public class zInteractManetaFocuri : MonoBehaviour {
    /// <summary>
    /// Current handle tilt in degrees about Z; ManetaMovements steps it by 0.5 per frame between
    /// ungleOff and ungleOn.
    /// </summary>
    float ungleCurent;
    float ungleOn = 30;
    float ungleOff = -30;
    public static bool activation;
    public GameObject objA;
    public GameObject objB;
    public GameObject objC;
    public float speed;
    public Vector3 directie;
    public float ungleOrientationY;
    public bool coll;
    public float ung;
    public bool action;
    /// <summary>
    /// Each uppX/dowwnX pair records which end the matching object last reached. Both stay false
    /// until the object first sits exactly at an end, and between ends they keep their last values.
    /// </summary>
    public bool uppA;
    public bool uppB;
    public bool uppC;
    public bool dowwnA;
    public bool dowwnB;
    public bool dowwnC;
    public bool inMovement;
    Vector3 upA;
    Vector3 downA;
    Vector3 upB;
    Vector3 downB;
    Vector3 upC;
    Vector3 downC;
    AudioSource manSound;

    private void Start() {
        ungleCurent = ungleOff;
        // Each object's start position is its down end, and start plus directie is its up end.
        upA = objA.transform.position + directie;
        downA = objA.transform.position;
        upB = objB.transform.position + directie;
        downB = objB.transform.position;
        upC = objC.transform.position + directie;
        downC = objC.transform.position;
        manSound = GetComponent<AudioSource>();
        inMovement = false;
    }

    void Update() {
        if (playerControl.playerPresed && coll && !inMovement) {
            print("coll");
            action = !action;
            inMovement = true;
        }
        // Vector3 == compares within a tiny tolerance, and MoveTowards lands exactly on its
        // target, so these checks fire on arrival.
        if (objA.transform.position == upA) {
            uppA = true;
            dowwnA = false;
        }
        if(objA.transform.position == downA) {
            dowwnA = true;
            uppA = false;
        }
        if (objB.transform.position == upB) {
            uppB = true;
            dowwnB = false;
        }
        if (objB.transform.position == downB) {
            dowwnB = true;
            uppB = false;
        }
        if (objC.transform.position == upC) {
            uppC = true;
            dowwnC = false;
        }
        if (objC.transform.position == downC) {
            dowwnC = true;
            uppC = false;
        }
        // The rotation is rebuilt every frame from the fixed Y angle and the animated Z angle,
        // which overwrites any other rotation set on this object.
        transform.rotation = Quaternion.Euler(new Vector3(0, ungleOrientationY, ungleCurent));
        ManetaMovements();
        // Each object heads for the end opposite the one it was last at. B and C use else-if,
        // while A uses two separate checks, but its flags are never both true.
        if (action && inMovement) {
            if(uppA) {
                objA.transform.position = Vector3.MoveTowards(objA.transform.position, downA, speed * Time.deltaTime);
                if(objA.transform.position == downA) {
                    inMovement = false;
                }
            }
            if(dowwnA) {
                objA.transform.position = Vector3.MoveTowards(objA.transform.position, upA, speed * Time.deltaTime);
                if (objA.transform.position == upA) {
                    inMovement = false;
                }
            }
            if(uppB) {
                objB.transform.position = Vector3.MoveTowards(objB.transform.position, downB, speed * Time.deltaTime);
                if (objB.transform.position == downB) {
                    inMovement = false;
                }
            }else if (dowwnB) {
                objB.transform.position = Vector3.MoveTowards(objB.transform.position, upB, speed * Time.deltaTime);
                if (objB.transform.position == upB) {
                    inMovement = false;
                }
            }
            if(uppC) {
                objC.transform.position = Vector3.MoveTowards(objC.transform.position, downC, speed * Time.deltaTime);
                if (objC.transform.position == downC) {
                    inMovement = false;
                }
            }else if (dowwnC) {
                objC.transform.position = Vector3.MoveTowards(objC.transform.position, upC, speed * Time.deltaTime);
                if (objC.transform.position == upC) {
                    inMovement = false;
                }
            }
        }
        // With action off, the objects still travel from their current end to the other; the lever
        // state only changes the handle's target angle.
        if (!action && inMovement) {
            if (uppA) {
                objA.transform.position = Vector3.MoveTowards(objA.transform.position, downA, speed * Time.deltaTime);
                if (objA.transform.position == upA) {
                    inMovement = false;
                }
            }
            if (dowwnA) {
                objA.transform.position = Vector3.MoveTowards(objA.transform.position, upA, speed * Time.deltaTime);
                if (objA.transform.position == downA) {
                    inMovement = false;
                }
            }
            if (uppB) {
                objB.transform.position = Vector3.MoveTowards(objB.transform.position, downB, speed * Time.deltaTime);
                if (objB.transform.position == downB) {
                    inMovement = false;
                }
            } else if (dowwnB) {
                objB.transform.position = Vector3.MoveTowards(objB.transform.position, upB, speed * Time.deltaTime);
                if (objB.transform.position == upB) {
                    inMovement = false;
                }
            }
            if (uppC) {
                objC.transform.position = Vector3.MoveTowards(objC.transform.position, downC, speed * Time.deltaTime);
                if (objC.transform.position == downC) {
                    inMovement = false;
                }
            } else if (dowwnC) {
                objC.transform.position = Vector3.MoveTowards(objC.transform.position, upC, speed * Time.deltaTime);
                if (objC.transform.position == upC) {
                    inMovement = false;
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "player") {
            coll = true;
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "player") {
            coll = false;
        }
    }

    /// <summary>
    /// Steps the handle 0.5 degrees per frame toward ungleOff or ungleOn and stops exactly on it,
    /// since 30 is a multiple of 0.5. The clip starts one degree after leaving an end. Going down
    /// from 30 the angle passes 29.5 and then 29, where the sound plays if it isn't already
    /// playing; going up from -30, it plays at -29.
    /// </summary>
    public void ManetaMovements() {
        if (!action) {
            if (ungleOff < ungleCurent) {
                ungleCurent -= 0.5f;
            } else if (ungleOff == ungleCurent) {
                ungleCurent = ungleOff;
            }
            if (ungleCurent == 29 && !manSound.isPlaying) {
                manSound.Stop();
                manSound.Play();
            }
        }
        if (action) {
            if (ungleOn > ungleCurent) {
                ungleCurent += 0.5f;
            } else if (ungleOn == ungleCurent) {
                ungleCurent = ungleOn;
            }
            if (ungleCurent == -29 && !manSound.isPlaying) {
                manSound.Stop();
                manSound.Play();
            }
        }
    }
}
