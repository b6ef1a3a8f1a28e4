using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameMenu : MonoBehaviour
{
    public GameObject gMenu;
    public GameObject gControls;
    public bool muted;
    public int sound;
    public int curentProgres; /* cand apasam butonul de levels arata ce am deblocat */
    public int lvlNumber; /* arata ce level it incarca cand apasi pe un buton */
    public bool afterStart;
    public static bool pause; /* cream un pause */
    public float totalTime;


    /* meniul principal */
    /*---------------------------------------------------------------------------------------*/
    public GameObject mMenu;   /* main menu */
    public GameObject mOption; /* main option */
    public GameObject mChapter; /* main chapter sa stazi pe level */
    public GameObject mChapter1; /* chapter list gimnaziu */
    public GameObject mChapter2; /* chapter list liceu */
    public GameObject mChapter3; /* chapter list facultate */
    public GameObject mChapter4; /* chapter list viata */
    public GameObject mChapterPuzzle; /* chapter list bonus puzzle */
    public GameObject mChapterArcade; /* chapter list bonus arcade */
    public GameObject LoadingScreen1;
    public GameObject LoadingScreen2;
    public GameObject LoadingScreen3;
    public GameObject Lock1;
    public GameObject Lock2;
    public GameObject Lock3;
    public GameObject Lock4;
    public GameObject LockBonus;
    public GameObject logo;
    public GameObject nextO; /* sound effect */
    public GameObject backO;
    public GameObject startO;
    public AudioSource next;
    public AudioSource backSound;
    public AudioSource start;
    public AudioSource musicClip;

    /* bonus */
    public static bool totalLV1;
    public bool payd;
    /* button setup in Unity
    - In the Hierarchy panel, right-click and select UI > Button
    - A child Text object is automatically created.
    - Select the button and go to the Inspector. Under the Texture, click Open, and attach the script to it.  
    - Press the + sign below Runtime Only. Drag and drop the GameMenu object on to the empty space.
    - From the dropdown menu, change No Function to GameMenu > PlayButton()
    - Make sure that the scripted object that you're calling is referred in the box object field.
    */


    void Start()
    {
        pause = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;

        /* in game meniu */
        /*---------------------------------------------------------------------------------------*/

        gMenu = GameObject.Find("gameMenu");
        gControls = GameObject.Find("gameControls");

        /* in game controlls si meniul se activeaza doar in level nu in main menu */
        if (gMenu)
        {
            afterStart = true;
            gMenu.SetActive(false);
            totalLV1 = false;   /* il folosim in script ammp */
        }
        /* main menu */
        else
        {
            totalLV1 = true;   /* il folosim in script ammp */
            afterStart = false; /* pana nu incep */
            AudioListener.volume = 0;
            StartCoroutine(LoadFirst());

            mMenu = GameObject.Find("mainMenu");
            mOption = GameObject.Find("mainOption");
            mChapter = GameObject.Find("mainChapter");
            mChapter1 = GameObject.Find("mainChapter1");
            mChapter2 = GameObject.Find("mainChapter2");
            mChapter3 = GameObject.Find("mainChapter3");
            mChapter4 = GameObject.Find("mainChapter4");
            mChapterPuzzle = GameObject.Find("mainChapterPuzzle");
            mChapterArcade = GameObject.Find("mainChapterArcade");
            LoadingScreen1 = GameObject.Find("loadingScreenA");
            LoadingScreen2 = GameObject.Find("loadingScreenB");
            LoadingScreen3 = GameObject.Find("loadingScreenC");
            logo = GameObject.Find("logoScreen");
            Lock1 = GameObject.Find("mainLock1");
            Lock2 = GameObject.Find("mainLock2");
            Lock3 = GameObject.Find("mainLock3");
            Lock4 = GameObject.Find("mainLock4");
            LockBonus = GameObject.Find("mainLockBonus");


            mOption.SetActive(false);
            mChapter.SetActive(false);
            mChapter1.SetActive(false);
            mChapter2.SetActive(false);
            mChapter3.SetActive(false);
            mChapter4.SetActive(false);
            mChapterPuzzle.SetActive(false);
            mChapterArcade.SetActive(false);
            Lock1.SetActive(false);
            Lock2.SetActive(false);
            Lock3.SetActive(false);
            Lock4.SetActive(false);
            LockBonus.SetActive(false);
            LoadingScreen1.SetActive(false);
            LoadingScreen2.SetActive(false);
            LoadingScreen3.SetActive(false);
            logo.SetActive(true);

            PlayerPrefs.GetFloat("curentTime1");
        }
    }

    /* functie ca sa pun delay intre apasarea si pornirea sunetului */
    IEnumerator UntilChange()
    {
        yield return new WaitForSeconds(1f);
    }


    void Awake()
    {
        /* cat timp muted e true nu se aude sunetul */
        muted = (PlayerPrefs.GetInt("audioStatus") == 1 ? false : true);
    }

    void Update()
    {
        totalTime = PlayerPrefs.GetFloat("curentTimeTotal");

        nextO = GameObject.Find("next");
        next = nextO.GetComponent<AudioSource>();

        backO = GameObject.Find("back");
        backSound = backO.GetComponent<AudioSource>();

        startO = GameObject.Find("start");
        start = startO.GetComponent<AudioSource>();

        curentProgres = PlayerPrefs.GetInt("curentProgres");   /* level to be unlocked */

        /* in game pause audio */
        if (afterStart)
        {
            if (muted)
            {
                musicClip.Stop();
                PlayerPrefs.SetInt("audioStatus", 0);
            }
            if (!muted)
            {
                if (!musicClip.isPlaying)
                {
                    musicClip.Play();
                }

                PlayerPrefs.SetInt("audioStatus", 1);
            }
        }
    }

    void LateUpdate()
    {
    }

    /* ---------------------------------------- in game meniu */
    public void Pause()
    {
        pause = true;
        Time.timeScale = 0;
        gMenu.SetActive(true);
        AudioListener.volume = 0;
    }

    public void Resume()
    {
        pause = false;
        Time.timeScale = 1;
        gMenu.SetActive(false);
        AudioListener.volume = 1;
    }

    public void Exit()
    {
        StartCoroutine(UntilChange());
        Application.Quit();
    }

    public void MainMenu()
    {
        StartCoroutine(UntilChange());
        SceneManager.LoadScene("main");
    }

    /* functie de sunet */
    public void ChaneSound()
    {
        muted = !muted;
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void ResetGame()
    {
        PlayerPrefs.SetInt("curentProgres", 1);
        PlayerPrefs.SetFloat("curentTime1", 00.00f);
        PlayerPrefs.SetFloat("curentTime2", 00.00f);
        PlayerPrefs.SetFloat("curentTime3", 00.00f);
        PlayerPrefs.SetFloat("curentTime4", 00.00f);
        PlayerPrefs.SetFloat("curentTime5", 00.00f);
        PlayerPrefs.SetFloat("curentTime6", 00.00f);
        PlayerPrefs.SetFloat("curentTime7", 00.00f);
        PlayerPrefs.SetFloat("curentTime8", 00.00f);
        PlayerPrefs.SetFloat("curentTime9", 00.00f);
        PlayerPrefs.SetFloat("curentTime10", 00.00f);
        PlayerPrefs.SetFloat("curentTime11", 00.00f);
        PlayerPrefs.SetFloat("curentTime12", 00.00f);
        PlayerPrefs.SetFloat("curentTime13", 00.00f);
        PlayerPrefs.SetFloat("curentTime14", 00.00f);
        PlayerPrefs.SetFloat("curentTime15", 00.00f);
        PlayerPrefs.SetFloat("curentTime16", 00.00f);
        PlayerPrefs.SetFloat("curentTimeTotal", 00.00f);
        PlayerPrefs.SetInt("scene", 1);
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    /* -------------------------------------- main */
    public void PlayGame()
    {
        mMenu.SetActive(false);
        mChapter.SetActive(true);
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void Option()
    {
        mMenu.SetActive(false);
        mOption.SetActive(true);

        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void Back()
    {
        mMenu.SetActive(true);
        mOption.SetActive(false);
        mChapter.SetActive(false);
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        backSound.Stop();
        backSound.Play();
    }

    public void BackChapter()
    {
        mChapter1.SetActive(false);
        mChapter2.SetActive(false);
        mChapter3.SetActive(false);
        mChapter4.SetActive(false);
        mChapterPuzzle.SetActive(false);
        mChapterArcade.SetActive(false);
        mChapter.SetActive(true);
        Lock1.SetActive(false);
        Lock2.SetActive(false);
        Lock3.SetActive(false);
        Lock4.SetActive(false);
        LockBonus.SetActive(false);
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        backSound.Stop();
        backSound.Play();
    }

    public void ChapterA()
    {
        /* arata o lista pentru tipologiile de level (gimnaziu, liceu, etc) */
        mChapter1.SetActive(true);
        mChapter.SetActive(false);
        LockBonus.SetActive(false);

        if (curentProgres <= 1)
        {
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres == 2)
        {
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres == 3)
        {
            Lock4.SetActive(true);
        }
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void ChapterB()
    {
        mChapter2.SetActive(true);
        mChapter.SetActive(false);
        LockBonus.SetActive(false);

        if (curentProgres <= 4)
        {
            Lock1.SetActive(true);
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 5)
        {
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 6)
        {
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 7)
        {
            Lock4.SetActive(true);
        }
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void ChapterC()
    {
        mChapter3.SetActive(true);
        mChapter.SetActive(false);
        LockBonus.SetActive(false);

        if (curentProgres <= 8)
        {
            Lock1.SetActive(true);
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 9)
        {
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 10)
        {
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 11)
        {
            Lock4.SetActive(true);
        }
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void ChapterD()
    {
        mChapter4.SetActive(true);
        mChapter.SetActive(false);
        LockBonus.SetActive(false);

        if (curentProgres <= 12)
        {
            Lock1.SetActive(true);
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 13)
        {
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 14)
        {
            Lock3.SetActive(true);
            Lock4.SetActive(true);
        }
        else if (curentProgres <= 15)
        {
            Lock4.SetActive(true);
        }
        
        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void ChapterPuzzle()
    {
        mChapterPuzzle.SetActive(true);
        mChapter.SetActive(false);

        if (totalTime > 1 && payd)
        {
            LockBonus.SetActive(false);
        }
        else   /* varianta pentru ca sa nu mai deblochez lvl bonus */
        {
            LockBonus.SetActive(true);
        }

        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    public void ChapterArcade()
    {
        mChapterArcade.SetActive(true);
        mChapter.SetActive(false);

        if (totalTime > 1 && payd)
        {
            LockBonus.SetActive(false);
        }
        else   /* varianta pentru ca sa nu mai deblochez lvl bonus */
        {
            LockBonus.SetActive(true);
        }

        /* sunetul sa se dea oprit si pornit de fiecare data dupa ce apasa cate-un buton */
        next.Stop();
        next.Play();
    }

    /* daca am apasat pe level call functia asta */
    IEnumerator LoadNext()
    {
        musicClip.volume = 0; /* nu e nevoie sa se opreasca cu stop, se aude alt sunet prin care inchide si sunetul de baza */

        /* activeaza sunetul  */
        start.Stop();
        start.Play();

        /* opreste daca am lvl apasat unu clic de lvl */
        Lock1.SetActive(false);
        Lock2.SetActive(false);
        Lock3.SetActive(false);
        Lock4.SetActive(false);

        /* arata poza cu levelul sa se incarce */
        LoadingScreen1.SetActive(true);
        yield return new WaitForSeconds(1);
        LoadingScreen1.SetActive(false);
        LoadingScreen2.SetActive(true);
        yield return new WaitForSeconds(1);
        LoadingScreen2.SetActive(false);
        LoadingScreen3.SetActive(true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(lvlNumber);
    }

    IEnumerator LoadFirst()
    {
        yield return new WaitForSeconds(2);
        logo.SetActive(false);

        /* arata poza cu levelul sa se incarce */
        LoadingScreen1.SetActive(true);
        yield return new WaitForSeconds(1);
        LoadingScreen1.SetActive(false);
        LoadingScreen2.SetActive(true);
        yield return new WaitForSeconds(1);
        LoadingScreen2.SetActive(false);
        LoadingScreen3.SetActive(true);
        yield return new WaitForSeconds(1);
        LoadingScreen3.SetActive(false);
        AudioListener.volume = 1;
        afterStart = true;
    }

    public void Level1()
    {
        lvlNumber = 1;
        StartCoroutine(LoadNext());
    }

    public void Level2()
    {
        if (curentProgres >= 2)
        {
            lvlNumber = 2;
            StartCoroutine(LoadNext());
        }
    }

    public void Level3()
    {
        if (curentProgres >= 3)
        {
            lvlNumber = 3;
            StartCoroutine(LoadNext());
        }
    }

    public void Level4()
    {
        if (curentProgres >= 4)
        {
            lvlNumber = 4;
            StartCoroutine(LoadNext());
        }
    }

    public void Level5()
    {
        if (curentProgres >= 5)
        {
            lvlNumber = 5;
            StartCoroutine(LoadNext());
        }
    }

    public void Level6()
    {
        if (curentProgres >= 6)
        {
            lvlNumber = 6;
            StartCoroutine(LoadNext());
        }
    }

    public void Level7()
    {
        if (curentProgres >= 7)
        {
            lvlNumber = 7;
            StartCoroutine(LoadNext());
        }
    }

    public void Level8()
    {
        if (curentProgres >= 8)
        {
            lvlNumber = 8;
            StartCoroutine(LoadNext());
        }
    }

    public void Level9()
    {
        if (curentProgres >= 9)
        {
            lvlNumber = 9;
            StartCoroutine(LoadNext());
        }
    }

    public void Level10()
    {
        if (curentProgres >= 10)
        {
            lvlNumber = 10;
            StartCoroutine(LoadNext());
        }
    }

    public void Level11()
    {
        if (curentProgres >= 11)
        {
            lvlNumber = 11;
            StartCoroutine(LoadNext());
        }
    }

    public void Level12()
    {
        if (curentProgres >= 12)
        {
            lvlNumber = 12;
            StartCoroutine(LoadNext());
        }
    }

    public void Level13()
    {
        if (curentProgres >= 13)
        {
            lvlNumber = 13;
            StartCoroutine(LoadNext());
        }
    }

    public void Level14()
    {
        if (curentProgres >= 14)
        {
            lvlNumber = 14;
            StartCoroutine(LoadNext());
        }
    }

    public void Level15()
    {
        if (curentProgres >= 15)
        {
            lvlNumber = 15;
            StartCoroutine(LoadNext());
        }
    }
    public void Level16()
    {
        if (curentProgres >= 16)
        {
            lvlNumber = 16;
            StartCoroutine(LoadNext());
        }
    }

}
