/*
 * Drives a projectile that is either pushed by physics or slid forward by speed each physics step,
 * and that explodes when it hits anything not tagged oglinda. On such a hit it turns off its
 * collider, freezes its Rigidbody, plays impact and sets hit, so Update grows focParticle every
 * frame. Half a second later Dead hides the particle and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class zFocExplode : MonoBehaviour {

    public float speed;
    float i;
    public bool withPhisic;
    Rigidbody rb;
    public float force;

    public GameObject focParticle;
    public bool hit;

    public AudioSource impact;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (withPhisic == true)
        {
            // Each coroutine pushes along forward while force is nonzero, then sets force to zero
            // after 0.5 s, so later pushes add nothing.
            StartCoroutine(PowerStart());
        }
        if (withPhisic == false)
        {
            transform.Translate(Vector3.forward * speed);

        }
    }
    
    void Update()
    {
        if(hit)
        {
            focParticle.transform.localScale += new Vector3(0.05f, 0.05f, -0.1f);
        }
    }

    IEnumerator PowerStart()
    {
        rb.AddForce(transform.forward * force);
        yield return new WaitForSeconds(0.5f);
        force = 0;
        
    }
    

   void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "oglinda")
        {
            print("oglinda");
        }
        else
        {
            GetComponent<Collider>().enabled = false;
            rb.isKinematic = true;
            hit = true;
            Invoke("Dead", 0.5f);
            impact.Play();
        }
     
    }

    void OnTriggerEnter(Collider other)
    {
        Invoke("Dead", 0.2f);
    }

    void Dead()
    {
        focParticle.SetActive(false);
        
        Invoke("Dead2", 0.5f);
        Destroy(gameObject);
        
    }

    void Dead2()
    {
        Destroy(gameObject);
    }
}
