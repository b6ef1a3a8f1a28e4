/*
 * Times a level and shows it as mm:ss, saving each level's best time in PlayerPrefs under
 * curentTime plus the level number, and the sum over all levels under curentTimeTotal. Start hides
 * the four texts and runs GetValues, which reads the level number and stored times and starts the
 * clock. Update recomputes currTime from Time.time until levelToLoad.stopTimer or
 * credits.startCredits is raised, then hands the frozen value to SetTimerBest. When
 * gameMenu.totalLV1 is set, currTime is never updated and the sixteen per-level records and the
 * total are shown instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class timer : MonoBehaviour {

    public Text timertext;
    public Text recordtext;
    public Text finaltext;
    public Text totaltext;

    public GameObject timertextOBJ;
    public GameObject recordtextOBJ;
    public GameObject finaltextOBJ;
    public GameObject totaltextOBJ;


    public Text timertext1;
    public Text timertext2;
    public Text timertext3;
    public Text timertext4;
    public Text timertext5;
    public Text timertext6;
    public Text timertext7;
    public Text timertext8;
    public Text timertext9;
    public Text timertext10;
    public Text timertext11;
    public Text timertext12;
    public Text timertext13;
    public Text timertext14;
    public Text timertext15;
    public Text timertext16;



    public float currTime;
    private float startTime;
    public float finalTime;
    public  float bestTime;
    public float totalTime;
    public string levelRecordName;
    public float nrLevel;

    void Awake()
    {
       
    }

    /// <summary>
    /// The texts start hidden; GetValues decides which ones to show.
    /// </summary>
    void Start()
    {
        timertextOBJ.SetActive(false);
        recordtextOBJ.SetActive(false);
        finaltextOBJ.SetActive(false);
        totaltextOBJ.SetActive(false);
        StartCoroutine(GetValues());
        
       
    }


    IEnumerator GetValues() {

        // The short wait means levelToLoad.nrLevelTimer and gameMenu.totalLV1 are read a moment
        // after this object starts.
        yield return new WaitForSeconds(0.01f);
        

        nrLevel = levelToLoad.nrLevelTimer - 1;
        // For example, nrLevelTimer 4 gives nrLevel 3 and the key curentTime3, the same form
        // SetTotalTime reads for levels 1 to 16.
        levelRecordName = "curentTime" + nrLevel;

        // GetFloat returns 0 for a missing key, and SetTimerBest treats 0 as no record yet.
        bestTime = PlayerPrefs.GetFloat(levelRecordName);
        totalTime = PlayerPrefs.GetFloat("curentTimeTotal");

        if (!gameMenu.totalLV1)
        {
            recordtextOBJ.SetActive(true);
            recordtextOBJ.SetActive(false);
            finaltextOBJ.SetActive(false);
            totaltextOBJ.SetActive(false);
            if (!levelToLoad.introduction)
            {
                timertextOBJ.SetActive(true);
                startTime = Time.time;
            }
            else if (levelToLoad.introduction)
            {
                timertextOBJ.SetActive(false);
                // With the introduction the clock starts five seconds later, so currTime stays
                // negative for those seconds.
                startTime = Time.time + 5;
            }
        }

        yield return new WaitForSeconds(5);

        // In the all-levels view only the total text shows, five seconds after start.
        if (gameMenu.totalLV1)
        {
            timertextOBJ.SetActive(false);
            recordtextOBJ.SetActive(false);
            finaltextOBJ.SetActive(false);
            totaltextOBJ.SetActive(true);
        }

    }
    

    void Update() {

        // For example, currTime 125.3 gives minutes 2 and a remainder of 5.3, shown as 02:05.
        string minutesA = ((int)currTime / 60).ToString("00");
        string seconds = (currTime % 60).ToString("00");

        timertext.text = minutesA + ":" + seconds;

        string minutesB = ((int)bestTime / 60).ToString("00");
        string secondsB = (bestTime % 60).ToString("00");

        recordtext.text = "Level Record:"+minutesB + ":" + secondsB;

        string minutesC = ((int)finalTime / 60).ToString("00");
        string secondsC = (finalTime % 60).ToString("00");
        finaltext.text = "Level Final:" + minutesC + ":" + secondsC;

        string minutesT = ((int)totalTime / 60).ToString("00");
        string secondsT = (totalTime % 60).ToString("00");
        totaltext.text = "Total Time:" + minutesT + ":" + secondsT;

        // Invoke is requested every frame, so once two seconds have passed SetTotalTime runs about
        // once per frame; BestTimeOverLevels and BestT below are scheduled the same way.
        Invoke("SetTotalTime", 2f);

        if (gameMenu.totalLV1)
        {
            Invoke("BestTimeOverLevels", 2f);
           
        } 
        else if (!gameMenu.totalLV1)
        {
            // currTime only changes in this branch, so once stopTimer or startCredits is raised it
            // freezes at the finish value.
            if (!levelToLoad.stopTimer && !credits.startCredits)
            {
                // startTime is 0 until GetValues sets it, so the first frames show the time since
                // the game started.
                currTime = Time.time - startTime;
                
                // The clock keeps counting while it is hidden during the introduction, a zDestroy1
                // scene or the player's death.
                if (levelToLoad.introduction || zDestroy1.inSceene || playerControl.dead)
                    timertextOBJ.SetActive(false);
                else
                    timertextOBJ.SetActive(true);
            }

            else if (credits.startCredits)
            {
                SetTimerBest();
                timertextOBJ.SetActive(false);
                recordtextOBJ.SetActive(true);
                finaltextOBJ.SetActive(true);
                totaltextOBJ.SetActive(true);
            }



            else if (levelToLoad.stopTimer)
            {
                SetTimerBest();
                timertextOBJ.SetActive(false);
                // The record and final texts appear two seconds after stopping, through BestT.
                Invoke("BestT", 2f);

            }
        }
    }

    /// <summary>
    /// Shows the record and final texts unless levelToLoad.deletTime is set, in which case it hides
    /// both.
    /// </summary>
    void BestT()
    {
        if (levelToLoad.deletTime)
        {
            recordtextOBJ.SetActive(false);
            finaltextOBJ.SetActive(false);
        }
        else
        {
            recordtextOBJ.SetActive(true);
            finaltextOBJ.SetActive(true);
        }
    }

    /// <summary>
    /// Copies the frozen currTime to finalTime and saves it under levelRecordName when there is no
    /// record yet (0) or it beats the stored one; for example, a stored 95.0 and a finish of 88.4
    /// saves 88.4. It is called every frame after stopping, but once saved finalTime is no longer
    /// below bestTime, so it writes at most once per stop.
    /// </summary>
    void SetTimerBest() {

        finalTime = currTime;
      
        if (bestTime == 0f)
        {
            bestTime = finalTime;
            PlayerPrefs.SetFloat(levelRecordName, bestTime);
        }
        else 
        {
            if (finalTime < bestTime)
            {
                bestTime = finalTime;
                PlayerPrefs.SetFloat(levelRecordName, bestTime);
            }
        }
    }

    /// <summary>
    /// Sums the sixteen stored level records into curentTimeTotal only when every level has one; a
    /// single missing record reads as 0, makes the product zero and stores a total of 0 instead.
    /// </summary>
    void SetTotalTime()
    {

        float T1 = PlayerPrefs.GetFloat("curentTime1");
        float T2 = PlayerPrefs.GetFloat("curentTime2");
        float T3 = PlayerPrefs.GetFloat("curentTime3");
        float T4 = PlayerPrefs.GetFloat("curentTime4");
        float T5 = PlayerPrefs.GetFloat("curentTime5");
        float T6 = PlayerPrefs.GetFloat("curentTime6");
        float T7 = PlayerPrefs.GetFloat("curentTime7");
        float T8 = PlayerPrefs.GetFloat("curentTime8");
        float T9 = PlayerPrefs.GetFloat("curentTime9");
        float T10 = PlayerPrefs.GetFloat("curentTime10");
        float T11 = PlayerPrefs.GetFloat("curentTime11");
        float T12 = PlayerPrefs.GetFloat("curentTime12");
        float T13 = PlayerPrefs.GetFloat("curentTime13");
        float T14 = PlayerPrefs.GetFloat("curentTime14");
        float T15 = PlayerPrefs.GetFloat("curentTime15");
        float T16 = PlayerPrefs.GetFloat("curentTime16");
        if ((T1 * T2 * T3 * T4 * T5 * T6 * T7 * T8 * T9 * T10 * T11 * T12 * T13 * T14 * T15 * T16  )!= 0f)
        {
            print("notzero");
            totalTime= (T1 + T2 + T3 + T4 + T5 + T6 + T7 + T8 + T9 + T10 + T11 + T12 + T13 + T14 + T15 + T16 );
            PlayerPrefs.SetFloat("curentTimeTotal", totalTime);
        }
        else
        {
            PlayerPrefs.SetFloat("curentTimeTotal",0);
            print("zero");
        }
    }

    /// <summary>
    /// Fills the sixteen texts with each level's record as unpadded minutes and seconds rounded by
    /// f0; for example, 125.3 becomes 2:5, and a missing record shows 0:0.
    /// </summary>
    void BestTimeOverLevels()
    {
        string minutesB1 = ((int)PlayerPrefs.GetFloat("curentTime1") / 60).ToString();
        string secondsB1 = (PlayerPrefs.GetFloat("curentTime1") % 60).ToString("f0");
        timertext1.text =  minutesB1 + ":" + secondsB1;

        string minutesB2 = ((int)PlayerPrefs.GetFloat("curentTime2") / 60).ToString();
        string secondsB2 = (PlayerPrefs.GetFloat("curentTime2") % 60).ToString("f0");
        timertext2.text =  minutesB2 + ":" + secondsB2;

        string minutesB3 = ((int)PlayerPrefs.GetFloat("curentTime3") / 60).ToString();
        string secondsB3 = (PlayerPrefs.GetFloat("curentTime3") % 60).ToString("f0");
        timertext3.text =  minutesB3 + ":" + secondsB3;

        string minutesB4 = ((int)PlayerPrefs.GetFloat("curentTime4") / 60).ToString();
        string secondsB4 = (PlayerPrefs.GetFloat("curentTime4") % 60).ToString("f0");
        timertext4.text =  minutesB4 + ":" + secondsB4;

        string minutesB5 = ((int)PlayerPrefs.GetFloat("curentTime5") / 60).ToString();
        string secondsB5 = (PlayerPrefs.GetFloat("curentTime5") % 60).ToString("f0");
        timertext5.text =  minutesB5 + ":" + secondsB5;

        string minutesB6 = ((int)PlayerPrefs.GetFloat("curentTime6") / 60).ToString();
        string secondsB6 = (PlayerPrefs.GetFloat("curentTime6") % 60).ToString("f0");
        timertext6.text =  minutesB6 + ":" + secondsB6;

        string minutesB7 = ((int)PlayerPrefs.GetFloat("curentTime7") / 60).ToString();
        string secondsB7 = (PlayerPrefs.GetFloat("curentTime7") % 60).ToString("f0");
        timertext7.text =  minutesB7 + ":" + secondsB7;

        string minutesB8 = ((int)PlayerPrefs.GetFloat("curentTime8") / 60).ToString();
        string secondsB8 = (PlayerPrefs.GetFloat("curentTime8") % 60).ToString("f0");
        timertext8.text =  minutesB8 + ":" + secondsB8;


        string minutesB9 = ((int)PlayerPrefs.GetFloat("curentTime9") / 60).ToString();
        string secondsB9 = (PlayerPrefs.GetFloat("curentTime9") % 60).ToString("f0");
        timertext9.text =  minutesB9 + ":" + secondsB9;

        string minutesB10 = ((int)PlayerPrefs.GetFloat("curentTime10") / 60).ToString();
        string secondsB10 = (PlayerPrefs.GetFloat("curentTime10") % 60).ToString("f0");
        timertext10.text = minutesB10 + ":" + secondsB10;

        string minutesB11 = ((int)PlayerPrefs.GetFloat("curentTime11") / 60).ToString();
        string secondsB11 = (PlayerPrefs.GetFloat("curentTime11") % 60).ToString("f0");
        timertext11.text =  minutesB11 + ":" + secondsB11;

        string minutesB12 = ((int)PlayerPrefs.GetFloat("curentTime12") / 60).ToString();
        string secondsB12 = (PlayerPrefs.GetFloat("curentTime12") % 60).ToString("f0");
        timertext12.text =  minutesB12 + ":" + secondsB12;

        string minutesB13 = ((int)PlayerPrefs.GetFloat("curentTime13") / 60).ToString();
        string secondsB13 = (PlayerPrefs.GetFloat("curentTime13") % 60).ToString("f0");
        timertext13.text =  minutesB13 + ":" + secondsB13;

        string minutesB14 = ((int)PlayerPrefs.GetFloat("curentTime14") / 60).ToString();
        string secondsB14 = (PlayerPrefs.GetFloat("curentTime14") % 60).ToString("f0");
        timertext14.text =minutesB14 + ":" + secondsB14;

        string minutesB15 = ((int)PlayerPrefs.GetFloat("curentTime15") / 60).ToString();
        string secondsB15 = (PlayerPrefs.GetFloat("curentTime15") % 60).ToString("f0");
        timertext15.text =minutesB15 + ":" + secondsB15;

        string minutesB16 = ((int)PlayerPrefs.GetFloat("curentTime16") / 60).ToString();
        string secondsB16 = (PlayerPrefs.GetFloat("curentTime16") % 60).ToString("f0");
        timertext16.text =minutesB16 + ":" + secondsB16;
    }

}
