/*
 * Sets up a training mission from the stored "TrainingLevel". Each level activates one prepared
 * treasure group or enemy group and sets a target count. The setup runs in Awake, so the target is
 * already in StaticManager.enemyToKill before the scene's Start methods run. For treasure
 * missions, CheckLevelCompleted compares the stored "TreasureCollected" count with the target.
 * Once the target is reached, it sends LoadQuestCompleted to this object's components.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainingSection : MonoBehaviour
{
    public string missionType;

    /// <summary>
    /// Target count for the mission: treasures to collect or enemies to kill.
    /// </summary>
    public int missionVal;

    public GameObject[] trasureBoxGroup;
    public GameObject[] killingSetGroup;

    void Awake()
    {

       
        SetTrainingSection();
    }

    // Use this for initialization
    void Start()
    {

    }

    public void SetEnemyToKill()
    {
        // Copies the target into the static kill goal, as the setup does.
        StaticManager.enemyToKill = missionVal;
    }

    public void CheckLevelCompleted()
    {
        // With a target of 5, the fifth collected box sends the message. Any later collection also
        // passes the check.
        if (PlayerPrefs.GetInt("TreasureCollected") >= missionVal)
        {
            SendMessage("LoadQuestCompleted", SendMessageOptions.DontRequireReceiver);
        }
    }

    void SetTrainingSection()
    {
        Debug.Log(PlayerPrefs.GetInt("TrainingLevel") + "TrainingLevel");

        // Levels 9 and 10 reuse the groups and targets of levels 6 and 8. Any other level,
        // including a negative one, repeats level 10. The arrays need at least 3 treasure groups
        // and 6 killing sets.
        switch (PlayerPrefs.GetInt("TrainingLevel"))
        {
            case 0:
                missionType = "TreasureBox";
                trasureBoxGroup[0].SetActive(true);
                missionVal = 5;
                break;
            case 1:
                missionType = "Killing";
                killingSetGroup[0].SetActive(true);
                missionVal = 5;
                break;
            case 2:
                missionType = "Killing";
                killingSetGroup[1].SetActive(true);
                missionVal = 10;
                break;
            case 3:
                missionType = "TreasureBox";
                trasureBoxGroup[1].SetActive(true);
                missionVal = 13;
                break;
            case 4:
                missionType = "Killing";
                killingSetGroup[2].SetActive(true);
                missionVal = 10;
                break;
            case 5:
                missionType = "Killing";
                killingSetGroup[3].SetActive(true);
                missionVal = 14;
                break;
            case 6:
                missionType = "TreasureBox";
                trasureBoxGroup[2].SetActive(true);
                missionVal = 9;
                break;
            case 7:
                missionType = "Killing";
                killingSetGroup[4].SetActive(true);
                missionVal = 17;
                break;
            case 8:
                missionType = "Killing";
                killingSetGroup[5].SetActive(true);
                missionVal = 14;
                break;
            case 9:
                missionType = "TreasureBox";
                trasureBoxGroup[2].SetActive(true);
                missionVal = 9;
                break;
            case 10:
                missionType = "Killing";
                killingSetGroup[5].SetActive(true);
                missionVal = 14;
                break;
            default:
                missionType = "Killing";
                killingSetGroup[5].SetActive(true);
                missionVal = 14;
                break;
            
        }
        // The target is stored here for treasure missions as well as killing missions.
        StaticManager.enemyToKill = missionVal;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
