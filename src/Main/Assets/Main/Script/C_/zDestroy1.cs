/*
 * On trigger entry, shows obj1, sets storyText to propozitie and raises the static inSceene for
 * timp seconds; GetBackControls then hides obj1, clears the flag and disables this collider so it
 * does not fire again.
 */
using UnityEngine;
using UnityEngine.UI;
public class zDestroy1 : MonoBehaviour {

    public Text storyText;
    public GameObject obj1;
    public static bool inSceene;
    public float timp;
    public string propozitie;

	// Use this for initialization
	void Start () {

	}

    void OnTriggerEnter(Collider other)
    {
        obj1.SetActive(true);
        inSceene = true;
        Invoke("GetBackControls", timp);
        storyText.text = propozitie;
    }

    void GetBackControls()
    {
        inSceene = false;
        obj1.SetActive(false);
        GetComponent<Collider>().enabled=false;
    }
}
