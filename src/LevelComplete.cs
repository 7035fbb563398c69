/*
 * Drives the level-complete screen. On start it advances the saved level number, sizes the GUI
 * textures to the screen, fills the time and medal texts, and shows the complete page. It then
 * unlocks the next level and reports to the ad, analytics and game-service objects when they are
 * in the scene. Each frame it checks mouse clicks against the GUI texture rectangles and against
 * 2D colliders tagged as level buttons. Progress, currency and lock flags live in PlayerPrefs,
 * which the other screens share.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
    //Level GUI object
    public GUITexture bg, panelUp, backBtn, plusBolt, plusCoin, plusDiamond, powerSymbol, coinSymbol, diamondSymbol, leadGui, achGui;

    //Claim Panel
    public GameObject claimPanel;

    //Amazing page
    public GameObject amazingPanelPref;
    /// <summary>
    /// Holds the one instance made by ShowAmazingMessage; while it exists, further messages are
    /// ignored.
    /// </summary>
    private GameObject amazingPanel;

    //Level Complete Page
    public GameObject levelCompletePagePref;
    public GameObject levelComPage;

    //Text and GameObject
    public TextMesh theTimeDetail, unlockAchText, strokeTime, achStrock;
    public GUIText coinsTxt, gemsTxt;
    public GameObject powerStorePref, coinsStorePref, gemsStorePref;
    /// <summary>
    /// Store references stay null until a loader instantiates one; the guard in the loaders and in
    /// NextEvent checks all three.
    /// </summary>
    protected GameObject lootPanel, powerStore, coinsStore, gemsStore, trainPanel;

    //Google Analytics Object
    private JGoogleAnalytics jGoogleAnalytics;

    //Count Down timer
    public float restSeconds;
    public int roundedRestSeconds;
    private int displaySeconds, displayMinutes, countDownSeconds;
    private string currentAch;

    //Other Var
    public Camera cam;
    /// <summary>
    /// Reference layout size that the dimensions passed to GuiTextureSizer are measured against.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;    

    // Use this for initialization
    void Start()
    {
        // Increments before everything else, so the texts, unlock key, analytics event and
        // game-service calls below all use the new number; a missing key reads as 0 and becomes 1.
        PlayerPrefs.SetInt("Level", (PlayerPrefs.GetInt("Level") + 1));

        // Sizes are in 1280x800 reference pixels; GuiTextureSizer scales them to the current
        // screen.
        GuiTextureSizer(bg, 1280f, 800f);
        GuiTextureSizer(panelUp, 1280f, 79f);
        GuiTextureSizer(backBtn, 106f, 65f);
        GuiTextureSizer(plusBolt, 252f, 58f);
        GuiTextureSizer(plusCoin, 252f, 58f);
        GuiTextureSizer(plusDiamond, 252f, 58f);
        GuiTextureSizer(powerSymbol, 83f, 74f);
        GuiTextureSizer(coinSymbol, 55f, 74f);
        GuiTextureSizer(diamondSymbol, 54f, 65f);
        GuiTextureSizer(leadGui, 103f, 99f);
        GuiTextureSizer(achGui, 88f, 90f);

        SetText();
        UpdateCoinsAndGems();        
        LoadLevelCompletePage();
        UnLockLevels();

        // The banner is requested by method name 0.15 seconds later rather than in this frame.
        Invoke("ShowCBannerAds", 0.15f);
        AddPushwoosh();

        // Must be looked up before SendDataToGoogle, which skips all three calls when no analytics
        // object is found.
        jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics>();
        SendDataToGoogle();
        SubmitScore();
        UnlockAch();
    }

    void SendDataToGoogle()
    {                
        if (jGoogleAnalytics)
        {
            jGoogleAnalytics.SendView("Level Completed");
            jGoogleAnalytics.SetKey("SCREEN", "LevelCompleted");
            jGoogleAnalytics.SendEvent("Level", ""+PlayerPrefs.GetInt("Level"), "Completed");
        }
    }

    void ShowCBannerAds()
    {
        // With no object named AdController in the scene, nothing is shown.
        if (GameObject.Find("AdController"))
        {
            GameObject.Find("AdController").SendMessage("ShowBanner");
        }
    }

    void AddPushwoosh()
    {
        if (FindObjectOfType<JAdController>())
        {
            FindObjectOfType<JAdController>().AddPushWoosh();                                                        
        }
    }

    /// <summary>
    /// Waits a random time between xval and yval seconds, then shows ad placement at if an ad
    /// controller exists at that moment.
    /// </summary>
    IEnumerator ShowAd(string at, float xval, float yval)
    {
        yield return new WaitForSeconds(Random.Range(xval, yval));
        if (FindObjectOfType<JAdController>())
        {
            FindObjectOfType<JAdController>().ShowAd(at);
        }
    }

    void UnLockLevels()
    {
        // A missing TrainingSection key reads as 0, so normal play unlocks; a positive value skips
        // both the extra life and the unlock.
        if (PlayerPrefs.GetInt("TrainingSection") <= 0)
        {
            PlayerPrefs.SetInt("CurrentLives", PlayerPrefs.GetInt("CurrentLives") + 1);
            // Stores "false" under IsLevelLocked plus the new level number, e.g. IsLevelLocked4
            // after the counter moves from 3 to 4; LevelEvent treats only this exact value as
            // unlocked.
            PlayerPrefs.SetString("IsLevelLocked" + PlayerPrefs.GetInt("Level"), "false");
        }        
    }

    void SetText()
    {
        // Both times are truncated to whole seconds before subtracting, e.g. StartTime 12.7 and
        // Time.time 137.9 give 137 - 12 = 125.
        int passedSeconds = (int)Time.time - (int)PlayerPrefs.GetFloat("StartTime");
        restSeconds = countDownSeconds - passedSeconds;
        if (restSeconds == 1 * 60)
        {
            print("One Minute Left");
        }

        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
        // countDownSeconds is never set, so it stays 0 and restSeconds is the negative elapsed
        // time, e.g. -125; remainder and division keep that sign, giving -5 and -2, and Abs turns
        // them into 5 seconds and 2 minutes, shown as 02:05.
        displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
        displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
        GUI.color = Color.white;

        string timeText = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
        theTimeDetail.text = "Completed Level In " + timeText;
        strokeTime.text = theTimeDetail.text;

        // GetAchivementText reads the level number already incremented in Start.
        unlockAchText.text = "You Have Achieve The Medal - " + GetAchivementText();
        achStrock.text = unlockAchText.text;        
    }

    /// <summary>
    /// Maps levels 1 to 15 to a medal name; any other level leaves currentAch as it was, which is
    /// null if no earlier call set it, and then the concatenated text ends with an empty name.
    /// </summary>
    public string GetAchivementText()
    {
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                currentAch = "Creed";
                break;

            case 2:
                currentAch = "Empire";
                break;

            case 3:
                currentAch = "Royal";
                break;

            case 4:
                currentAch = "Hunter";
                break;

            case 5:
                currentAch = "Monster Hunter";
                break;

            case 6:
                currentAch = "Crazy Hunter";
                break;

            case 7:
                currentAch = "The Witch Hunter";
                break;

            case 8:
                currentAch = "The Legend";
                break;

            case 9:
                currentAch = "The Warrior";
                break;

            case 10:
                currentAch = "Samurai Master";
                break;

            case 11:
                currentAch = "One Man Legend";
                break;

            case 12:
                currentAch = "Samurai Warrior";
                break;

            case 13:
                currentAch = "The Real Samurai";
                break;

            case 14:
                currentAch = "Rising  Samurai";
                break;

            case 15:
                currentAch = "Samurai Creed";
                break;
        }

        return currentAch;
    } 

    void NextEvent()
    {
        // Does nothing while any store panel is open.
        if (powerStore || coinsStore || gemsStore)
        { return; }        

        // Plays the exit animation on every animated child of the complete page before the
        // achievement message appears.
        var anims = levelComPage.GetComponentsInChildren<JUIAnimation>();
        foreach (var anim in anims)
        {
            anim.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
        }

        ShowAmazingMessage("You Have Unlock\nOne Achievement\n"+GetAchivementText());
    }

    public void LoadClaimPanel()
    {
        // The ad coroutine starts even when claimPanel is not assigned.
        StartCoroutine(ShowAd("levelcom", 0.65f, 2));
        if (claimPanel)
        {
            var anims = claimPanel.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
        }
    }

    void ShowAmazingMessage(string s)
    {
        // Only the first call creates and fills the panel; later calls are ignored, even with a
        // different message, until that instance is destroyed.
        if (!amazingPanel)
        {
            amazingPanel = Instantiate(amazingPanelPref);

            var anims = amazingPanel.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }

            amazingPanel.GetComponent<AmazingPanel>().SetMessage(s);
        }
    }

    public void LoadLevelCompletePage()
    {
        // The first call instantiates the page; later calls reuse it and replay the enter
        // animation on its children.
        if (!levelComPage)
        {
            levelComPage = Instantiate(levelCompletePagePref);

            var anims = levelComPage.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
        }
        else
        {
            var anims = levelComPage.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
        }
    }

    public void UpdateCoinsAndGems()
    {        
        // Missing keys display as 0.
        coinsTxt.text = PlayerPrefs.GetInt("Coins")+"";
        gemsTxt.text = PlayerPrefs.GetInt("Gems")+"";        
    }

    // Update is called once per frame
    void Update()
    {
        // Both checks run every frame but act only on the frame the left button goes down.
        ButtonClick();
        Check2DCollisionButton();
    }

    void ButtonClick()
    {
        // GetScreenRect and Input.mousePosition are both in screen pixels; the checks are
        // independent, so overlapping rectangles would all fire on the same click.
        if (backBtn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("Menu");
        }
        if (plusBolt.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            LoadPowerStore();
        }
        if (plusCoin.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            LoadCoinsStore();
        }
        if (plusDiamond.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            LoadGemsStore();
        }
        if (leadGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            OpenLeaderBoard();
        }
        if (achGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            OpenAchievements();
        }

    }

    void OpenFacebook()
    {
        if (FindObjectOfType<JFacebook>())
        {
            FindObjectOfType<JFacebook>().PostMsg();
        }
    }

    void OpenLeaderBoard()
    {
        Debug.Log("Leaderboard");

        if (FindObjectOfType<JGameServices>())
        {
            FindObjectOfType<JGameServices>().showLeaderBoard();
        }
    }

    void OpenAchievements()
    {
        Debug.Log("Ahievement");

        if (FindObjectOfType<JGameServices>())
        {
            FindObjectOfType<JGameServices>().showAchievementsUI();
        }
    }

    void LoadPowerStore()
    {
        // Returns while any store instance exists, so at most one store is open; past this guard
        // powerStore is null, so the inner branch always runs.
        if (powerStore || coinsStore || gemsStore)
        { return; }

        if (!powerStore)
        {
            powerStore = Instantiate(powerStorePref);

            var anims = powerStore.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
        }
    }


    void LoadCoinsStore()
    {
        if (powerStore || coinsStore || gemsStore)
        { return; }

        if (!coinsStore)
        {
            coinsStore = Instantiate(coinsStorePref);

            var anims = coinsStore.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
        }
    }


    void LoadGemsStore()
    {
        if (powerStore || coinsStore || gemsStore)
        { return; }

        if (!gemsStore)
        {
            gemsStore = Instantiate(gemsStorePref);

            var anims = gemsStore.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims)
            {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
        }
    }

    void Check2DCollisionButton()
    {
        // A ray with zero direction hits only a collider containing the touched world point; on a
        // miss hit.collider is null.
        RaycastHit2D hit = Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        if ((hit.collider != null) && Input.GetMouseButtonDown(0) && hit.transform.tag == "LevelBtn")
        {
            // The hit object's name must be an integer string such as 7, because int.Parse throws
            // on anything else; that number becomes the selected level before the Upgrade scene
            // loads.
            PlayerPrefs.SetInt("Level", int.Parse(hit.transform.name));
            SceneManager.LoadScene("Upgrade");
        }
    }

    void UnlockAch()
    {
        if (FindObjectOfType<JGameServices>())
        {         
            FindObjectOfType<JGameServices>().UnLockAch();
        }
    }

    void SubmitScore()
    {   
        if (FindObjectOfType<JGameServices>())
        {
            FindObjectOfType<JGameServices>().submitScore();
        }
    }

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Multiplies each reference size by the screen-to-reference ratio, e.g. the 106x65 back
        // button on a 1920x1080 screen becomes 159 x 87.75; the inset starts at 0,0, so placement
        // comes from the texture's transform.
        guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
