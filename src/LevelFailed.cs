/*
 * Runs the level-failed screen. On start it schedules a randomly delayed interstitial, a banner
 * request and an analytics report, each skipped when its service object is absent, and SetText
 * fills the failure texts.
 */
using UnityEngine;
using System.Collections;

public class LevelFailed : MonoBehaviour 
{
    //GUI Var
    public TextMesh levelFailedDTxt, strokLfTxt, treasureLostTxt, strokTreTxt;

    //Google Analytics Object
    private JGoogleAnalytics jGoogleAnalytics;
	// Use this for initialization
	void Start () 
    {
        // The interstitial for placement levelfail waits a random 0.45 to 1.85 seconds.
        StartCoroutine(ShowAd("levelfail", 0.45f, 1.85f));
        Invoke("ShowCBannerAds", 0.15f);
        jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics>();
        SendDataToGoogle();
	}

    IEnumerator ShowAd(string at, float xval, float yval)
    {
        yield return new WaitForSeconds(Random.Range(xval, yval));
        if (FindObjectOfType<JAdController>())
        {
            FindObjectOfType<JAdController>().ShowAd(at);
        }
    }

    void SendDataToGoogle()
    {        
        if (jGoogleAnalytics)
        {
            jGoogleAnalytics.SendView("Level Failed");
            jGoogleAnalytics.SetKey("SCREEN", "LevelFailed");
            // Reports the level number currently stored; this screen does not change it.
            jGoogleAnalytics.SendEvent("Level", "" + PlayerPrefs.GetInt("Level"), "Failed");
        }
    }

    void ShowCBannerAds()
    {
        if (GameObject.Find("AdController"))
        {
            GameObject.Find("AdController").SendMessage("ShowBanner");
        }
    }

    public void SetText(string textFailed)
    {
        levelFailedDTxt.text = "Enemy Killed " + textFailed;
        strokLfTxt.text = levelFailedDTxt.text;
        treasureLostTxt.text = "You Loss " + PlayerPrefs.GetInt("TreasureCollected") + " Treasures";
        strokTreTxt.text = treasureLostTxt.text;
        // The count is reset after being shown, so a second call reports 0 treasures lost.
        PlayerPrefs.SetInt("TreasureCollected",0);
    }

	// Update is called once per frame
	void Update () 
    {
	    
	}
}
