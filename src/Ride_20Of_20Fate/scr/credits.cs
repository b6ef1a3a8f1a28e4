/*
 * Runs the ending. Entering this trigger shows the credits object, restarts the black overlay at
 * alpha 0 and plays the final music. Update then raises alpha by 0.3 per second and lowers global
 * volume, and ToMainMenu clears the static flag and loads main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class credits : MonoBehaviour
{
    public GameObject cred;
    public Image black;
    public float alpha = 0.1f;
    public static bool startCredits;
    public AudioSource muzicaFinal;
    public float soundOff = 1f;

    private void Start()
    {
        cred = GameObject.Find("credits");
        cred.SetActive(false);
    }
    void Update()
    {
        Color culoare = black.color;
        culoare.a = alpha;
        black.color = culoare;

        if (startCredits)
        { 
            alpha += 0.3f * Time.deltaTime;
            Debug.Log("Time.time");
            Invoke("ToMainMenu",25f);
            AudioListener.volume=soundOff;
            if(soundOff>0f){
                // Starting from 1 at 0.05 per second, the sound reaches silence after about 20 s,
                // before the 25 s menu load.
                soundOff -= 0.05f * Time.deltaTime;
            }
           
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        cred.SetActive(true);
        alpha = 0f;


        startCredits =true;
        muzicaFinal.Play();
    }

    void ToMainMenu(){
        startCredits = false;
        SceneManager.LoadScene("main");
    }

   
 
}
