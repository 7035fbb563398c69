/*
 * Runs a single level. Awake stores the start time, spawns background music under the camera and
 * sets StaticManager.enemyToKill from the saved Level. A TrainingSection on the same object can
 * then override that target. After a short delay an aim panel shows the goal. As enemies are
 * counted in noOfEnemyKilled, CheckForLevelComplete compares them with the target and spawns the
 * counter page once. Pause freezes time and mutes audio until ResumeGame undoes it, and the fail
 * page reports kills against the target.
 */
using UnityEngine;
using UnityEngine.UI;
using System;                                                                       
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject levelCompletePagePref;
    public GameObject levelFailedPagePref;
    public GameObject pausePagePref;
    public GameObject levelConterPagePref;
    float startTime;
    GameObject UiObj;
    public int noOfEnemyKilled;

    protected GameObject levelComPage;
    protected GameObject levelFfailPage;
    protected GameObject levelCounterPage;
    protected GameObject pausePage;


    // Use this for initialization
    void Awake()
    {

        UiObj = GameObject.Find("UI");
        startTime = Time.time;
        // Time.time at level load is saved under the StartTime key.
        PlayerPrefs.SetFloat("StartTime", startTime);
        LoadBgSound();
        SetLevelContent();
        // The voice plays only if a SamuraiVoice object exists and the Sound preference is exactly
        // the string ON.
        if (GameObject.Find("SamuraiVoice") && PlayerPrefs.GetString("Sound") == "ON")
        {
            GameObject.Find("SamuraiVoice").GetComponent<AudioSource>().Play();
        }
        
        
        
    }

    // Load In Game Music
    public void LoadBgSound()
    {

        GameObject prefab = Instantiate(Resources.Load("InGameBg")) as GameObject;
        prefab.transform.position = Camera.main.transform.position;
        // Parenting the music object to the main camera keeps it moving with the camera.
        prefab.transform.parent = Camera.main.transform;


    }

    void HideCanvas()
    {

    }

    void SHowCanvas()
    {

    }


    // Find Player Life Time
    IEnumerator CheckTime()
    {
        // After five seconds it logs the time elapsed since Awake.
        yield return new WaitForSeconds(5);
        Debug.Log(Time.time);
        Debug.Log(startTime);
        Debug.Log(Time.time - startTime);
        
    }

    //Set Level Content by the current Level
    void SetLevelContent()
    {
        // A missing Level key reads as 1, which gives a target of 2 kills. Any level outside 1 to
        // 14, such as 0 or 15, falls to the default of 8.
        int currentLevel = PlayerPrefs.GetInt("Level", 1);
        switch(currentLevel)
        {
            case 1:
                StaticManager.enemyToKill = 2;
                Debug.Log("Default Level Count");
                break;
            case 2:
                StaticManager.enemyToKill = 3;
                break;
            case 3:
                StaticManager.enemyToKill = 5;
                break;
            case 4:
                StaticManager.enemyToKill = 6;
                break;
            case 5:
                StaticManager.enemyToKill = 8;
                break;
            case 6:
                StaticManager.enemyToKill = 21;
                break;
            case 7:
                StaticManager.enemyToKill = 21;
                break;
            case 8:
                StaticManager.enemyToKill = 33;
                break;
            case 9:
                StaticManager.enemyToKill = 36;
                break;
            case 10:
                StaticManager.enemyToKill = 42;
                break;
            case 11:
                StaticManager.enemyToKill = 48;
                break;
            case 12:
                StaticManager.enemyToKill = 48;
                break;
            case 13:
                StaticManager.enemyToKill = 48;
                break;
            case 14:
                StaticManager.enemyToKill = 53;
                break;
            default:
                StaticManager.enemyToKill = 8;
                break;
        }
        // This runs after the switch so a TrainingSection can replace the level-based target.
        if (GetComponent<TrainingSection>())
        {
            GetComponent<TrainingSection>().SetEnemyToKill();
        }
       
         
        // The aim panel is invoked 0.55 seconds later, after the target, including any training
        // override, is final.
        Invoke("LoadAimPanel",.55f);
    }

    /// <summary>
    /// per level mission set
    /// </summary>
    public void CheckForLevelComplete()
    {
        if(GetComponent<TrainingSection>())
        {
            // In training, the counter page spawns only for Killing missions; the values below
            // change once, when the mission's target is reached.
            if (GetComponent<TrainingSection>().missionType == "Killing" && noOfEnemyKilled >= StaticManager.enemyToKill && levelCounterPage==null)
            {
                levelCounterPage = Instantiate(levelConterPagePref);
                PlayerPrefs.SetInt("TrainingLevel",PlayerPrefs.GetInt("TrainingLevel")+1);
                PlayerPrefs.SetInt("PlayerStrength", PlayerPrefs.GetInt("PlayerStrength") + 1);
                PlayerPrefs.SetInt("TrainingSection", 1);
            }
        }
        else
        { 
            // The null check on levelCounterPage means the page spawns only once, even if this is
            // called again after the target is met.
            if (noOfEnemyKilled >= StaticManager.enemyToKill && levelCounterPage == null )
            {
                levelCounterPage = Instantiate(levelConterPagePref);
            }
        }
    }

    void LoadQuestCompleted()
    {
        // Unlike the Killing path, this raises TrainingLevel and spawns the counter page without
        // checking kills or an existing page.
        PlayerPrefs.SetInt("TrainingLevel", PlayerPrefs.GetInt("TrainingLevel") + 1);
        levelCounterPage = Instantiate(levelConterPagePref);
    }

        // Use this for initialization
        void Start()
    {
    }



    //LevelAim Panel
    void LoadAimPanel()
    {
        GameObject prefab=null;
        // Outside training the panel always shows the kill target, for example "Kill - 5" at level
        // 3. In training the mission type picks the prefab and text, and any type other than
        // Killing or TreasureBox shows no panel.
        if(GetComponent<TrainingSection>()==null)
        {
            prefab = Instantiate(Resources.Load("AimPanel")) as GameObject;
            prefab.GetComponent<AimPanel>().SetAim("Kill - " + StaticManager.enemyToKill + string.Empty);
            prefab.GetComponent<AimPanel>().StartAnimationEvent();
        }
        else
        {
           if(GetComponent<TrainingSection>() && GetComponent<TrainingSection>().missionType== "Killing")
            {
                prefab = Instantiate(Resources.Load("AimPanel")) as GameObject;
                prefab.GetComponent<AimPanel>().SetAim("Kill - " + StaticManager.enemyToKill + string.Empty);
                prefab.GetComponent<AimPanel>().StartAnimationEvent();
            }

            if(GetComponent<TrainingSection>() && GetComponent<TrainingSection>().missionType == "TreasureBox")
            {
                int missionVal = GetComponent<TrainingSection>().missionVal;
                prefab = Instantiate(Resources.Load("AimPanelT")) as GameObject;
                prefab.GetComponent<AimPanel>().SetAim("Collect - " + missionVal + string.Empty);
                prefab.GetComponent<AimPanel>().StartAnimationEvent();
            }
        }
        
    }

    /// <summary>
    /// when other object is activated the level stops
    /// and level pause prefab spawns
    /// </summary>
    public void LoadPausePage()
    {
        // The pausePage guard makes repeated calls, such as extra Escape presses, do nothing while
        // paused.
        if (!pausePage )
        {
            AudioListener.volume = 0;
            HideCanvas();
            // With both bounds 0, Random.Range returns 0, so the ad is requested with no delay.
            StartCoroutine(ShowAd("levelpas",0, 0));
            ShowBanner();
            pausePage = Instantiate(pausePagePref);
            // A timeScale of 0 halts scaled-time gameplay until ResumeGame sets it back to 1.
            Time.timeScale = 0;
        }
    }

    void ShowBanner()
    {
        if(FindObjectOfType<JAdController>())
        {
            FindObjectOfType<JAdController>().ShowBanner();
        }
    }

    void HideBanner()
    {
        if (FindObjectOfType<JAdController>())
        {
            FindObjectOfType<JAdController>().HideBanner();
        }
    }

    IEnumerator ShowAd(string at,float xval,float yval)
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(xval, yval));
        if (FindObjectOfType<JAdController>())
        {
            FindObjectOfType<JAdController>().ShowAd(at);
        }
    }

    void ResumeGame()
    {
        // This reverses LoadPausePage: sound back on, banner hidden, page destroyed and time
        // restored. Nothing happens if no pause page exists.
        if (pausePage)
        {
            AudioListener.volume = 1;
            SHowCanvas();
            HideBanner();
            Destroy(pausePage);
            Time.timeScale = 1;
        }
    }


    public void LoadLevelCompletePage()
    {
        SceneManager.LoadScene("LevelComplete");
    }

    public void LoadLevelFailPage()
    {
        if (!levelFfailPage)
        {
            // An active HUDController must be in the scene; it is deactivated before the fail page
            // spawns.
            FindObjectOfType<HUDController>().gameObject.SetActive(false);
            levelFfailPage = Instantiate(levelFailedPagePref);
            JUIAnimation[] anims = levelFfailPage.GetComponentsInChildren<JUIAnimation>();
            // Shows kills against the target, for example 3 kills at level 3 gives "3/5".
            levelFfailPage.GetComponent<LevelFailed>().SetText(noOfEnemyKilled + "/" + StaticManager.enemyToKill + string.Empty);

            foreach (JUIAnimation anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);

            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape opens the pause page.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LoadPausePage();
        }
    }

}
