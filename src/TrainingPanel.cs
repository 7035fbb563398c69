/*
 * Manages the training popup. A stored "NoOfTraining" count, which timed gains cap at one, shows
 * the train button as active or inactive, and the strength bar follows "PlayerStrength".
 * GainSomethingByTime, sent by a timer on the same object, adds a session. Train spends the
 * session, tells that timer to start the next countdown and loads the TrainingMode scene. Escape
 * or ExitPanel plays the exit animations and clears the LevelSelection flag for this panel, unless
 * a popup is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TrainingPanel : MonoBehaviour {
    public SpriteRenderer btnRenderer;
    public Sprite btnActive;
    public Sprite btnDeActive;
    public GameObject strengthBar;

    /// <summary>
    /// Local copy of the stored count. It is reread from PlayerPrefs in CheckLootStuff and Train.
    /// </summary>
    int noOfTraining;

    // Use this for initialization
    void Start()
    {
        CheckLootStuff();
    }

    void SetStrength()
    {
        switch (PlayerPrefs.GetInt("PlayerStrength"))
        {
            case 0:
                strengthBar.transform.localScale = new Vector3(0f, 1.75f, 1f);
                break;
            case 1:
                strengthBar.transform.localScale = new Vector3(0.25f, 1.75f, 1f);
                break;
            case 2:
                strengthBar.transform.localScale = new Vector3(0.5f, 1.75f, 1f);
                break;
            case 3:
                strengthBar.transform.localScale = new Vector3(0.75f, 1.75f, 1f);
                break;
            case 4:
                strengthBar.transform.localScale = new Vector3(1f, 1.75f, 1f);
                break;
        }
    }

    void CheckLootStuff()
    {
        noOfTraining = PlayerPrefs.GetInt("NoOfTraining");
        if (noOfTraining <= 0)
        {
            Debug.Log("Setting To Blank");
            btnRenderer.sprite = btnDeActive;
        }
        else
        {
            btnRenderer.sprite = btnActive;
        }

        // Requires a LevelSelection in the scene, since the result is used without a null check.
        FindObjectOfType<LevelSelection>().SetMessageTrain();
        SetStrength();
    }

    void GainSomethingByTime()
    {
        // Sessions never stack above one: a stored 0 becomes 1, and a stored 1 stays 1.
        if (noOfTraining < 1)
        {
            noOfTraining++;
        }
        PlayerPrefs.SetInt("NoOfTraining", noOfTraining);
        CheckLootStuff();
    }

    public void Train()
    {
        noOfTraining = PlayerPrefs.GetInt("NoOfTraining");
        if (noOfTraining > 0)
        {
            Debug.Log("Training Section Start Soon");
            // With default options, SendMessage logs an error if no component on this object
            // handles StartNextTime.
            SendMessage("StartNextTime");
            // The session is spent before the scene loads, so the same session cannot be used
            // twice.
            PlayerPrefs.SetInt("NoOfTraining", 0);
            noOfTraining = PlayerPrefs.GetInt("NoOfTraining");
            SceneManager.LoadScene("TrainingMode");
            CheckLootStuff();
        }
    }

    void ResetPref()
    {
        PlayerPrefs.SetInt("NoOfTraining", 0);
    }

     public void ExitPanel() {
        // Either popup open over the panel blocks the exit.
        if (FindObjectOfType<AmazingPanel>() || FindObjectOfType<ToostPanel>()) {

            return;
        }
        var anims = transform.GetComponentsInChildren<JUIAnimation>();

        foreach (var anim in anims)
        {
            anim.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
        }
        // Only the flag is cleared here; this method does not destroy the panel.
        if (FindObjectOfType<LevelSelection>())
        {
            FindObjectOfType<LevelSelection>().isLoadedTrainPanel = false;
        }
    }

    public void EnterPanel()
    {
        var anims = transform.GetComponentsInChildren<JUIAnimation>();
        foreach (var anim in anims)
        {
            anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
        }
    }


    // Update is called once per frame
    void Update()
    {
        // Escape goes through the same popup check as any other ExitPanel call.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitPanel();
        }
    }


    }
