/*
 * Coordinates ad networks and related services on one object that survives scene loads. On start
 * it downloads an XML config that names a handler for each game screen and sets the ad intervals,
 * falling back to defaults on error, then brings the networks up in timed steps. Callers pass a
 * screen key to LoadAd or ShowAd, and the mapped handler name is invoked by SendMessage on this
 * object, so c, ad, adc and their Show variants are the real targets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
public class JAdController : MonoBehaviour
{
	private JGoogleDll jgoogleDll;
	private JGoogleAnalytics jGoogleAnalytics;
	private ChartboostExample jChartBoost;
	private JAdColony jAdColony;
	private JGplusCaller jGplusCaller;
	private JNotificationNative jNotificationNative;

	private XmlNode node1;
	private string menu, levelsel, levelcom;
	private string levelfail, levelpas, gamewin, upgradepage;
	/// <summary>
	/// Slots 0-5 hold screen handlers, 6 the AdColony switch, 7 and 8 the intervals in seconds, and
	/// 9 the upgrade page handler.
	/// </summary>
	private string[] nodeVal = new string[10];
	private string shouldShowAdcolony;
	int timeToLoad = 40;
	int timeToLoadAdc = 5;
	private float currentTime;
	/// <summary>
	/// Showad, Showadc and ShowChartBoost all reset previousTime, so showing an ad from any network
	/// restarts the wait for the others.
	/// </summary>
	private float previousTime;
	IEnumerator Start ()
	{
		jGoogleAnalytics = GetComponent<JGoogleAnalytics> ();
		jgoogleDll = GetComponent<JGoogleDll> ();
		jChartBoost = GetComponent<ChartboostExample> ();
		jAdColony = GetComponent<JAdColony> ();
		jGplusCaller = GetComponent<JGplusCaller> ();
		jNotificationNative = GetComponent<JNotificationNative> ();
		DontDestroyOnLoad (gameObject);
		string url = "http://games.example/mobilegames/datagames/samuraicreed.xml";
		WWW www = new WWW (url);
		yield return www;
		if (www.error == null) {
			previousTime = Time.time;
			XmlDocument xmlDoc = new XmlDocument ();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml (www.text);
			// Only the first GameName/ads node is read. A missing node or attribute, or a
			// non-numeric adtime or adctime, throws and ends this coroutine before
			// SetAdsSequenceVal runs, so no ads are set up.
			node1 = xmlDoc.SelectNodes ("GameName/ads") [0];
			nodeVal [0] = node1.Attributes.GetNamedItem ("menu").Value;
			nodeVal [1] = node1.Attributes.GetNamedItem ("levelsel").Value;
			nodeVal [2] = node1.Attributes.GetNamedItem ("levelcom").Value;
			nodeVal [3] = node1.Attributes.GetNamedItem ("levelfail").Value;
			nodeVal [4] = node1.Attributes.GetNamedItem ("levelpas").Value;
			nodeVal [5] = node1.Attributes.GetNamedItem ("gamewin").Value;
			nodeVal [6] = node1.Attributes.GetNamedItem ("adc").Value;
			nodeVal [7] = node1.Attributes.GetNamedItem ("adtime").Value;
			nodeVal [8] = node1.Attributes.GetNamedItem ("adctime").Value;
			nodeVal [9] = node1.Attributes.GetNamedItem ("upgradepage").Value;
			timeToLoad = int.Parse (nodeVal [7]);
			timeToLoadAdc = int.Parse (nodeVal [8]);
			SetAdsSequenceVal (nodeVal [0], nodeVal [1], nodeVal [2], nodeVal [3], nodeVal [4], nodeVal [5], nodeVal [6], nodeVal [9]);
		} else {
	
			// On a download error: Chartboost for the menu, AdMob for every other screen, AdColony
			// off.
			SetAdsSequenceVal ("c", "ad", "ad", "ad", "ad", "ad", "false", "ad");
		}
	}
	void SetAdsSequenceVal (string m, string ls, string lc, string lf, string lp, string gw, string adc, string up)
	{
		menu = AdHandlerOrDefault (m, "c");
		levelsel = AdHandlerOrDefault (ls, "ad");
		levelcom = AdHandlerOrDefault (lc, "ad");
		levelfail = AdHandlerOrDefault (lf, "ad");
		levelpas = AdHandlerOrDefault (lp, "ad");
		gamewin = AdHandlerOrDefault (gw, "ad");
		upgradepage = AdHandlerOrDefault (up, "ad");
		// adc is kept as given; only the exact string "true" enables AdColony later.
		shouldShowAdcolony = adc;
		StartCoroutine (CreatesAds ());
	}
	/// <summary>
	/// Keeps a handler name only if it is one of the five listed. Anything else, null included,
	/// becomes the fallback: "xyz" for the menu gives "c".
	/// </summary>
	private static string AdHandlerOrDefault (string name, string fallback)
	{
		switch (name) {
		case "c":
		case "ad":
		case "adc":
		case "0":
		case "menu0":
			return name;
		default:
			return fallback;
		}
	}
	IEnumerator CreatesAds ()
	{
		// The waits spread setup out: Chartboost caches at 0 s, AdColony at 1 s, the AdMob
		// interstitial and banner at 3 s, the first loads at 5 s, the G+ button at 7 s and the
		// local notification at 17 s.
		yield return new WaitForSeconds (0f);
		if (menu == "c") {
			LoadChartBoost ();
		}
		yield return new WaitForSeconds (1f);
		if (shouldShowAdcolony == "true") {
			LoadAdColony ();
		}
		yield return new WaitForSeconds (2f);
		CreateFullAdmob ();
		CreateBanner ();
		yield return new WaitForSeconds (2f);
		LoadAd ("menu");
		LoadAd ("levelcom");
		yield return new WaitForSeconds (2f);
		jGplusCaller.CreateGPlusButton (13, 425);
		yield return new WaitForSeconds (10f);
		jNotificationNative.SetLocalNotification ();
	}
	void menu0 ()
	{
	}
	void Show0 ()
	{
	}

	/// <summary>
	/// The screen's handler name is invoked as a method: levelcom set to "ad" calls ad(), which
	/// loads an AdMob interstitial. RequireReceiver logs an error when no such method exists;
	/// "Null" loads AdMob directly.
	/// </summary>
	public void LoadAd (string at)
	{
		switch (at) {
		case "menu":

			Debug.Log (menu + "  adfadfadf");
			SendMessage (menu, SendMessageOptions.RequireReceiver);
			break;

		case "levelsel":
			SendMessage (levelsel, SendMessageOptions.RequireReceiver);
			break;

		case "levelcom":
				
			SendMessage (levelcom, SendMessageOptions.RequireReceiver);
			break;

		case "levelfail":
				
			SendMessage (levelfail, SendMessageOptions.RequireReceiver);
			break;

		case "levelpas":
			SendMessage (levelpas, SendMessageOptions.RequireReceiver);
			break;

		case "gamewin":
			SendMessage (gamewin, SendMessageOptions.RequireReceiver);
			break;
		case "upgradepage":
			SendMessage (upgradepage, SendMessageOptions.RequireReceiver);
			break;
		case "Null":
			SendMessage ("ad");
			break;
		}
	}

	/// <summary>
	/// Prefixes the handler with Show, so "c" calls Showc; unknown names or screen keys do nothing.
	/// </summary>
	public void ShowAd (string at)
	{
		switch (at) {
		case "menu":
			Debug.Log ("At Menu " + menu);
			SendMessage ("Show" + menu, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelsel":
			SendMessage ("Show" + levelsel, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelcom":
			SendMessage ("Show" + levelcom, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelfail":
			SendMessage ("Show" + levelfail, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelpas":
			SendMessage ("Show" + levelpas, SendMessageOptions.DontRequireReceiver);
			break;		
		case "gamewin":
			SendMessage ("Show" + gamewin, SendMessageOptions.DontRequireReceiver);
			break;
		case "upgradepage":
			SendMessage ("Show" + upgradepage, SendMessageOptions.DontRequireReceiver);
			break;
		}
	}

	public void AddPushWoosh ()
	{
		// Adds the push component once, at level 3 or above; the OnTimeAdd flag in PlayerPrefs
		// blocks later calls, even after a restart.
		if (PlayerPrefs.GetInt ("Level") >= 3 && PlayerPrefs.GetInt ("OnTimeAdd") <= 0) {
			transform.gameObject.AddComponent<PushNotificationsAndroid> ();
			PlayerPrefs.SetInt ("OnTimeAdd", 1);
		}

	}

	void c ()
	{
		LoadChartBoost ();
	}
	void ad ()
	{
		LoadAdmob ();
	}
	void adc ()
	{
		if (shouldShowAdcolony == "true") {
			LoadAdColony ();
		}
	}
	void Showc ()
	{
		ShowChartBoost ();
	}
	void Showad ()
	{
		// With timeToLoad 40 and the last ad 25 s ago, currentTime is 15 and nothing shows; at 40
		// s or more it reaches 0, the ad shows and the clock restarts.
		currentTime = timeToLoad - (Time.time - previousTime);
		if (currentTime <= 0) {
			ShowAdmob ();
			previousTime = Time.time;
		}
	}
	void Showadc ()
	{
		if (shouldShowAdcolony == "true") {
			currentTime = timeToLoadAdc - (Time.time - previousTime);
			if (currentTime <= 0) {
				ShowAdColony ();
				previousTime = Time.time;	
			}
		}
	}

	#region Admob
	void CreateFullAdmob ()
	{
		jgoogleDll.StartInterstitialAd ();
	}
	void LoadAdmob ()
	{
		jgoogleDll.LoadInterstitialAd ();
	}
	void ShowAdmob ()
	{
		jgoogleDll.ShowInterstitialAd ();
	}
	#endregion Admob  
	#region ChartBoost
	void LoadChartBoost ()
	{
		Debug.Log ("Chart B load");
		jChartBoost.CacheChartBoost ();
	}
	void ShowChartBoost ()
	{
		Debug.Log ("Show  C ");
		previousTime = Time.time;
		jChartBoost.ShowChartBoost ();
	}
	#endregion ChartBoost
	#region AdColony
	void LoadAdColony ()
	{
		jAdColony.LoadAd ();
	}
	void ShowAdColony ()
	{
		jAdColony.ShowAd ();
	}
	#endregion AdColony

	public void CreateBanner ()
	{
		    jgoogleDll.CreateBannerUpperCneter ();
	}

	public void HideBanner ()
	{
		jgoogleDll.B1Hide ();
	}

	public void ShowBanner ()
	{
		jgoogleDll.B1Show ();
	}

}
