/*
 * Wraps the AdColony plugin. Initialize registers this object's callbacks and configures the
 * plugin, and the Play methods show a plain or rewarded video only when the zone reports one
 * available. A successful reward grants lives, coins or gems depending on which store screen is
 * open, then asks open screens to refresh. After a plain video finishes, LoadAd configures the
 * plugin again two seconds later.
 */
using UnityEngine;

public class JAdColony : MonoBehaviour
{
	private int currency;
	// Use this for initialization
	void Start ()
	{

	}

	public void Initialize ()
	{
		Debug.Log ("ITs Initializze");
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure ("version:1.0,store:google", 
			"YOUR_ADCOLONY_APP_ID", 
			"YOUR_ADCOLONY_VIDEO_ZONE_ID", "YOUR_ADCOLONY_V4VC_ZONE_ID", 	"YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}

	public void PlayAVideo (string zoneID)
	{
		if (AdColony.IsVideoAvailable (zoneID)) {
			Debug.Log ("Play AdColony Video");
			AdColony.ShowVideoAd (zoneID);
		} else {
			Debug.Log ("Video Not Available");
		}
	}

	void OnVideoFinished (bool ad_was_shown)
	{
		Debug.Log ("On Video Finished");
		Invoke ("LoadAd", 2f);   
	}

	public void PlayV4VCAd (string zoneID, bool prePopup, bool postPopup)
	{
		if (AdColony.IsV4VCAvailable (zoneID)) {
			Debug.Log ("Play AdColony V4VC Ad");
			// prePopup picks OfferV4VC over ShowV4VC; postPopup is passed through to either call.
			if (prePopup) {
				AdColony.OfferV4VC (postPopup, zoneID);
			} else {
				AdColony.ShowV4VC (postPopup, zoneID); 
			}
		} else {
			Debug.Log ("V4VC Ad Not Available");
		}
	}

	void OnV4VCResult (bool success, string name, int amount)
	{
		if (success) {
			Debug.Log ("V4VC SUCCESS: name = " + name + ", amount = " + amount);
			currency += amount;
			GiveSomeReward ();
		} else {
			Debug.LogWarning ("V4VC FAILED!");
		}
	}

	/// <summary>
	/// The checks are independent, so if several store screens exist at once each reward is
	/// granted: StoreCoins and StoreGems both open give 100 coins and 1 gem.
	/// </summary>
	void GiveSomeReward ()
	{
		//Locked Lives
		if (GameObject.Find ("StoreCharge(Clone)")) {
			PlayerPrefs.SetInt ("CurrentLives", PlayerPrefs.GetInt ("CurrentLives") + 1);
		}
		//Locked Gold
		if (GameObject.Find ("StoreCoins(Clone)")) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
		}
		//Locked Dimonds 
		if (GameObject.Find ("StoreGems(Clone)")) {
			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems") + 1);
		}

		// Screens refresh only after PlayerPrefs are updated, so they read the new totals;
		// DontRequireReceiver skips panels that lack the named method.
		if (FindObjectOfType<LevelSelection> ()) {
			FindObjectOfType<LevelSelection> ().UpdateCoinsAndGems ();
		}
		//upgradepage
		if (FindObjectOfType<UpgradePage> ()) {
			FindObjectOfType<UpgradePage> ().UpdateCoinsAndGems ();
		}
		if (FindObjectOfType<EnergyPanel> ()) {
			FindObjectOfType<EnergyPanel> ().SendMessage ("CheckLootStuff", SendMessageOptions.DontRequireReceiver);
		}
		if (FindObjectOfType<FreeVideoReward> ()) {
			FindObjectOfType<FreeVideoReward> ().SendMessage ("ClaimVideoReward", SendMessageOptions.DontRequireReceiver);
		}
	}
	// Update is called once per frame
	void Update ()
	{
	
	}



	public void LoadAd ()
	{
		Initialize ();
	}

	public void HideAd ()
	{
		PlayAVideo ("YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}

	public void ShowAd ()
	{
		PlayAVideo ("YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}

	public void ShowAdV ()
	{
		PlayV4VCAd ("YOUR_ADCOLONY_V4VC_ZONE_ID", false, false);
	}
}
