/*
 * Every 180 seconds while a Parse user is signed in, adds to play-time and credit totals kept in
 * PlayerPrefs and pushes them to that user's record. The coroutine starts itself again after each
 * wait, so the cycle repeats for as long as this object exists.
 */
using UnityEngine;
using System.Collections;
using Parse;

public class CreditHandler : MonoBehaviour {

	private float startTime;
	private int totalTime;
	private bool paused=false;
	// Use this for initialization
	void Start () {

		StartCoroutine(saveUserData());
	
	
	
	}

	IEnumerator saveUserData()
	{
		// Each pass adds 0.05 to TotalTimeSpend, 0.2 to CreditEarn and 180 to TotalSecondSpend, so
		// one hour (20 passes) adds about 1, 4 and 3600.
		yield return new WaitForSeconds(180f);
		if(ParseUser.CurrentUser!=null)
		{
			PlayerPrefs.SetFloat("TotalTimeSpend",PlayerPrefs.GetFloat("TotalTimeSpend")+0.05f);
			AddCredit();
		}

		StartCoroutine(saveUserData());

		}

	void AddCredit()
	{
		PlayerPrefs.SetFloat("CreditEarn",PlayerPrefs.GetFloat("CreditEarn")+0.2f);
		PlayerPrefs.SetFloat("TotalSecondSpend",PlayerPrefs.GetFloat("TotalSecondSpend")+180);
		SaveDataToSite();
	}

	void SaveDataToSite()
	{
		if(ParseUser.CurrentUser!=null)
		{
		// The totals are sent as strings, and SaveAsync is not awaited, so the log line below does
		// not confirm the save.
		ParseUser.CurrentUser["time"] = PlayerPrefs.GetFloat("TotalTimeSpend").ToString();
		ParseUser.CurrentUser["timeInSeconds"]=PlayerPrefs.GetFloat("TotalSecondSpend").ToString();
		ParseUser.CurrentUser["creditEarn"]=PlayerPrefs.GetFloat("CreditEarn").ToString();
		ParseUser.CurrentUser.SaveAsync();
			startTime=Time.time;
		PlayerPrefs.SetInt("dailyTime",0);
			Debug.Log("Time Saving");

		}


	}

	void OnApplicationPause(bool pauseStatus) 
	{
		
		paused=pauseStatus;
		
		}

	// Update is called once per frame
	void Update () {
	
	}
}
