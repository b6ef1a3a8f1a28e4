/*
 * Once the player's x drops below 83 while zSpate.mummyDead is false, the enemy stays active,
 * faces the player and spawns foc from focStart every 71 frames. After mummyDead is set, it plays
 * its death animation and sound and deactivates itself three seconds later.
 */
using UnityEngine;

public class zEndMummy : MonoBehaviour {

    public Transform player;
    public Transform focStart;
    private Transform focStartPos;
    private Quaternion focStartRot;
    public bool fire;
    public float i;

    public bool activat;

    public Animator anim;
    public GameObject foc;

    public AudioSource audioAttack;
    public AudioSource audioDeath;
    public AudioSource idleRoar;

	// Use this for initialization
	void Start () {

        fire = false;
	}


    void Update()
    {
        if (!idleRoar.isPlaying)
            idleRoar.Play();

        if (player.transform.position.x < 83 && !zSpate.mummyDead)
            activat = true;
       
        if(activat)
        i++;

        anim.SetTrigger("isIdle");

        // Captured before LookAt, so each shot uses focStart's heading from the previous frame.
        focStartRot = focStart.transform.rotation;

        focStart.transform.LookAt(player);
        transform.LookAt(player);

       

        if (i > 70f)
        {
  

            if (Time.timeScale == 1 && activat)
            {
           
                Instantiate(foc, focStart.position, focStartRot);
               
            }
            // i resets even when the shot is skipped because timeScale is not 1.
            i = 0;
        }

        if(zSpate.mummyDead)
        {
            activat = false;
            anim.SetTrigger("isDead");
            Invoke("Dead", 3f);

            if (!audioDeath.isPlaying)
                audioDeath.Play();

          


        }




    }

    void Dead()
    {
        gameObject.SetActive(false);
    }
}
