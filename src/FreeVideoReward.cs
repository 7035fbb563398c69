/*
 * Keeps a free-reward counter in PlayerPrefs under the key in freeRewardPrefString and plays an
 * Animator only while that counter is positive. Granting raises the counter to at most one.
 * Claiming clears it, shows a toast and asks this GameObject's components to start the next wait.
 * Every method rereads the stored value first, so PlayerPrefs, not the field, holds the real
 * count.
 */
using UnityEngine;

public class FreeVideoReward : MonoBehaviour {

    private int noOfFreeReward;
    public string freeRewardPrefString;
    public Animator videoImageAnim;
    public int nextLootTime;
    public string OptionalToastS;
    public string additionLine;
    GameObject toastPanel;
    public GameObject toastPanelPref;
    void Start () {
        CheckForReward();
    }

    private void CheckForReward()
    {
        noOfFreeReward = PlayerPrefs.GetInt(freeRewardPrefString);
        Debug.Log(PlayerPrefs.GetInt(freeRewardPrefString)+ "Free Reward is");
        if (noOfFreeReward > 0) 
         {
          if(videoImageAnim.enabled ==false)
          {
           videoImageAnim.enabled =true;
          }
                
        }
         else
        {
            videoImageAnim.enabled = false;
        }
        
    }

    void GainSomethingByTime()
    {
        noOfFreeReward = PlayerPrefs.GetInt(freeRewardPrefString);
        // Only raises from below one, so 0 becomes 1 and repeated grants never stack past one.
        if (noOfFreeReward < 1)
        {
            noOfFreeReward++;
        }

        PlayerPrefs.SetInt(freeRewardPrefString, noOfFreeReward);
        noOfFreeReward = PlayerPrefs.GetInt(freeRewardPrefString);
        CheckForReward();
    }

    void WatchVideo()
    {
        noOfFreeReward = PlayerPrefs.GetInt(freeRewardPrefString);
        if (noOfFreeReward > 0)
        {
            // Rewards are asked for only when a JUnityAds object exists in the scene.
            if (FindObjectOfType<JUnityAds>())
            {
                FindObjectOfType<JUnityAds>().GiveRewards();
            }
         }
    }

    void ClaimVideoReward()
    {
        noOfFreeReward = PlayerPrefs.GetInt(freeRewardPrefString);
        if (noOfFreeReward > 0)
        {
            noOfFreeReward--;
            SendMessage("StartNextTime",SendMessageOptions.DontRequireReceiver);
            // The stored value is set to 0, not to the decremented field, so one claim clears any
            // count.
            PlayerPrefs.SetInt(freeRewardPrefString, 0);
            ToastMsg("Next Reward Will Be After \n" +nextLootTime  +" " + OptionalToastS + "\n" + additionLine);
            CheckForReward();
        }
    }

    void ToastMsg(string s)
    {
            
            // While an earlier toast panel still exists, the new message is not shown at all.
            if (!toastPanel)
            {
                toastPanel = Instantiate(toastPanelPref);
                JUIAnimation[] animArr= toastPanel.GetComponentsInChildren<JUIAnimation>();
                foreach(JUIAnimation anim in animArr)
                {
                    anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
                }
                toastPanel.GetComponent<ToostPanel>().SetMessage(s);
            }
    }


    

    // Update is called once per frame
    void Update () {
	
	}


    
}
