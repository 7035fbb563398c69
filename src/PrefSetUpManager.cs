/*
 * Seeds PlayerPrefs on the first run. When FirstTime is 0 or below, it is set to 1 and every timer
 * key gets the current local time as text. Lives start at 4, the loot, training, reward and
 * challenge counters start at 0, and Sound and Music start ON.
 */
using UnityEngine;
using System;

public class PrefSetUpManager : MonoBehaviour {

    private DateTime nextTime;
	
	void Awake () 
	{
		if(PlayerPrefs.GetInt("FirstTime")<=0)
		{
		PlayerPrefs.SetInt("FirstTime",1);
		
		nextTime = System.DateTime.Now;
		// DateTime.ToString uses the current culture's format, so the stored text follows the
		// device's culture settings.
		PlayerPrefs.SetString("CurrentLive",nextTime.ToString());  
		PlayerPrefs.SetString("FreeLootNextTime",nextTime.ToString());  
		PlayerPrefs.SetString("DailyLootNextTime",nextTime.ToString());  
		PlayerPrefs.SetString("TrainingNextTime",nextTime.ToString());  
		PlayerPrefs.SetString("FreePowerNextTime",nextTime.ToString());  
		PlayerPrefs.SetString("FreeCoinsNextTime",nextTime.ToString());  
		PlayerPrefs.SetString("FreeGemsNextTime",nextTime.ToString());  
		PlayerPrefs.SetString("DailyChallengeNextTime",nextTime.ToString());  
		
		PlayerPrefs.SetInt("CurrentLives",4);  
		PlayerPrefs.SetInt("NoOfFreeLoot",0);  
		PlayerPrefs.SetInt("NoOfDailyLoot",0);  
		PlayerPrefs.SetInt("NoOfTraining",0);  
		
		PlayerPrefs.SetInt("FreeRewardCoins",0);   
		PlayerPrefs.SetInt("FreeRewardPower",0);  
		PlayerPrefs.SetInt("FreeRewardGems",0);   
		
		
		PlayerPrefs.SetInt("DailyChallenge",0);   
		
		PlayerPrefs.SetString("Sound","ON");
		PlayerPrefs.SetString("Music","ON"); 
		}
		
		
	}
	
	// Use this for initialization
	void Start () {
	} 
	
	// Update is called once per frame
	void Update () {
	}
}
