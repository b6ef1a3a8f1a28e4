using UnityEngine;

public class zDestroy : MonoBehaviour {

    public GameObject obj;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnCollisionEnter(Collision other)
    {
        obj.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        obj.SetActive(false);
    }
}
