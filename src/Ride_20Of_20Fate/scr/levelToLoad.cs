using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelToLoad : MonoBehaviour
{

    /*
       text sa fie suprapus cu ui, in hierarchy selecteaza text si muta la pozitia respectiva
        levelul de scor se salveaza in PlayerPrefs (cand facem un build se salvaza automat pe calculator)
    */

    /*
     primul level e primu asta fa o camera libera

     */
    #region
    public Image black;
    public int Level; /* care level e */
    public int lastSavedLevel; /* arata ce level sa se deschida cand apasam pe buton in main menu */
    public float alpha;
    public bool start;
    public GameObject moV;
    public GameObject controls;
    public GameObject canvBG;
    public GameObject end;
    public GameObject deadImg;
    public GameObject LoadingScreen; /* nu mai e nevoie ca aici apare acelasi return cu back */
    public GameObject LoadingScreen1;
    public GameObject LoadingScreen2;
    public GameObject LoadingScreen3;
    public GameObject intro;
    public bool level1;  /* e true pentru a intra in intro */
    public Text levelUI; /* afiseaza levelul */
    public static float nrLevelTimer; /* timerul ii da number level */
    public static bool stopTimer;  /* opreste timerul */
    public static bool deletTime;  /* in hud delete last time in PlayerPrefs */
    public static bool introduction;
    public static bool frezeCharacter;
    #endregion


    void Start()
    {

        stopTimer = false;
        deletTime = false;

        /* este false pana cand devine true si se intampla ceva una dintre cele de mai jos */
        moV = GameObject.Find("movieS");
        controls = GameObject.Find("gameControls");
        deadImg = GameObject.Find("deadScreen");
        canvBG = GameObject.Find("blackScreen");
        LoadingScreen = GameObject.Find("loadingScreen");
        LoadingScreen1 = GameObject.Find("loadingScreenA");
        LoadingScreen2 = GameObject.Find("loadingScreenB");
        LoadingScreen3 = GameObject.Find("loadingScreenC");
        end = GameObject.Find("endMenu");
        moV.SetActive(false);
        end.SetActive(false);
        deadImg.SetActive(false);
        LoadingScreen.SetActive(false);
        LoadingScreen1.SetActive(false);
        LoadingScreen2.SetActive(false);
        LoadingScreen3.SetActive(false);


        lastSavedLevel = PlayerPrefs.GetInt("curentProgres");

        start = true;
        alpha = 1;

        if (level1) /* in primu level am inceput asa ca il las true si apare intro */
        {
            introduction = true;
            StartCoroutine(Introduction());
        }

    }

    IEnumerator Introduction()
    {
        intro.SetActive(true);
        yield return new WaitForSeconds(5f);

        start = true;
        alpha = 1;
        canvBG.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        intro.SetActive(false);

        /* dupa ce a terminat intro sa nu mai deschida intro */
        level1 = false;
        introduction = false;
    }


    void Update()
    {
        nrLevelTimer = Level; /* de fiecare data cand apasa un buton din lista de levels in main menu arata ca salveaza level-ul in Menu sa arata level  */

        /* arata ca in unity fiecare level in hud sa arate care e level-ul */
        string levelUpdate = ("LEVEL  " + Level);
        levelUI.GetComponent<Text>().text = levelUpdate;

        /* nu are image sa faca black  */
        Color culoare = black.color;
        culoare.a = alpha;
        black.color = culoare;

        /* cand ramane in minus e 0 si iese timeru */
        if (alpha < 0)
        {
            alpha = 0;
        }


        if (!start)
        {
            alpha += 0.5f * Time.deltaTime;
        }
        else
        {
            alpha -= 0.5f * Time.deltaTime;
        }

        if (alpha < 0)
        {
            /* cand se termina timeru sa nu mai apara fundalul */
            canvBG.SetActive(false);
        }

        /* cand am mort */
        if (playerControl.dead)
        {
            canvBG.SetActive(true);
            start = false;
            StartCoroutine(DeadWait());
        }

        /* trancismitatorul fm */
        if (zDestroy1.inSceene)
        {
            moV.SetActive(true);
            controls.SetActive(false);  /* se opreste asta cand intru in zona radio */
            frezeCharacter = true;

        }
        else
        {
            moV.SetActive(false);
            frezeCharacter = false; /* e  bool de id-ul controls pana nu apas si apai asta nu devine true  */
        }

        /* cand controalele nu sunt true nu apar pe ecran  */
        if (!playerControl.dead && !stopTimer && !gameMenu.pause && !zDestroy1.inSceene)
        {
            controls.SetActive(true);
        }
        else
        {
            controls.SetActive(false);
        }

    }

    IEnumerator DeadWait()
    {
        controls.SetActive(false);
        yield return new WaitForSeconds(2f);
        deadImg.SetActive(true);

        /* sa astepte sa moara */
        yield return new WaitForSeconds(2f);
        Restart();
    }

    IEnumerator UntillEnd()
    {
        alpha = 0.1f;
        controls.SetActive(false);
        yield return new WaitForSeconds(2f);
        AudioListener.volume = 1f;
        end.SetActive(true);
    }

    /* functie ca sa avem delay intre apasarea arii si pornirea sunetului */
    IEnumerator LoadNext()
    {
        LoadingScreen.SetActive(true);
        end.SetActive(false);
        AudioListener.volume = 0;
        LoadingScreen1.SetActive(true);
        yield return new WaitForSeconds(1);
        LoadingScreen1.SetActive(false);
        LoadingScreen2.SetActive(true);
        yield return new WaitForSeconds(1);
        LoadingScreen2.SetActive(false);
        LoadingScreen3.SetActive(true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(Level);
    }

    private void OnTriggerEnter(Collider other)
    {
        stopTimer = true;
        playerControl.directie = new Vector3(0, 0, 0);
        canvBG.SetActive(true);
        start = false;

        if (lastSavedLevel < Level) /* cat e level-ul trebuie dupa sa le slavezi */
        {
            lastSavedLevel = Level;
            PlayerPrefs.SetInt("curentProgres",lastSavedLevel);
        }
        StartCoroutine(UntillEnd());
    }

    public void Load()
    {
        deletTime = true;
        StartCoroutine(LoadNext());
    }

    public void Restart()
    {
        SceneManager.LoadScene(Level - 1);
    }

}
