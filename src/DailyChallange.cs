using UnityEngine;

public class DailyChallange : MonoBehaviour {

    //In This Script We Use Daily Challenge For Loot
    public GameObject isChallenge;
    public GameObject isNoChallenge;
    int noOfLoot;
	// Use this for initialization
	void Start () 
    {
        CheckLootStuff();
	}

    void CheckLootStuff()
    {
        noOfLoot = PlayerPrefs.GetInt("DailyChallenge");
        if(noOfLoot == 0)
        {
            isChallenge.SetActive(false);
            isNoChallenge.SetActive(true);
        }
        else
        {
            isChallenge.SetActive(true);
            isNoChallenge.SetActive(false);
        }
    }

    void AcceptEvent()
    {
        Debug.Log("Start Next Time");
        noOfLoot--;
        // SendMessage reaches components on this same GameObject. DontRequireReceiver means
        // nothing fails if no StartNextTime handler is present.
        SendMessage("StartNextTime", SendMessageOptions.DontRequireReceiver);
        //This is call in Accept Evnt only
        PlayerPrefs.SetInt("DailyChallenge", 0);
        noOfLoot = PlayerPrefs.GetInt("DailyChallenge");
        CheckLootStuff();

    }

    void OKEvent()
    {
        Debug.Log("Ok Event");
        //We just destroy this panel as we don't want these panel at this time    
        JUIAnimation[] childObj = transform.GetComponentsInChildren<JUIAnimation>();
        foreach (var item in childObj)
        {
            item.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
        }
        // The one-second delay lets the exit animations play before the panel is removed.
        Destroy(gameObject, 1f);
    }

    void GainSomethingByTime()
    {
        //Called by starat next day
        noOfLoot++;
        PlayerPrefs.SetInt("DailyChallenge", noOfLoot);
        CheckLootStuff();
        //Increase the number by one


    }

	// Update is called once per frame
	void Update () {
	
	}
}
