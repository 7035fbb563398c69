/*
 * Fetches an XML config of promoted apps, downloads the chosen banner image into a GUITexture and
 * slides it on and off screen with iTween, opening a store link when the banner is tapped. Start
 * fetches once, and ResetAds repeats the fetch every 60 seconds by restarting itself. Each
 * successful fetch reads the bannerAdToShow node, may swap in one of eight alternate app ids, and
 * loads the image only when that app differs from packageId and this game's own node has
 * shouldShow set to true. Update checks for clicks each frame unless certain popups are present.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

public class SmallAdsHandler : MonoBehaviour {

	XmlNode node1;
	XmlNode node2;

	string mgName1;
	string appId1;
	string shouldShowS;
	public string packageId;
	string comId;
	string shouldUse;
	
	
	string randId1;
	string randId2;
	string randId3;
	string randId4;

	public GameObject smallBannerTexture;
	Texture2D loadedBanner;

	public GUITexture closeGui;

	string comMarketLink = "market://details?id=";
	string comImageLink = "https://sites.google.com/a/studio.example/studio_lab/allurl-mg/";

	/// <summary>
	/// Reference resolution: GuiTextureSizer scales sizes given at 1280x800 to the current screen.
	/// </summary>
	float buildTexPageWidth  = 1280f;
	float buildTexPageHeight = 800f;

	IEnumerator Start () {

		GuiTextureSizer(closeGui, 55f, 55f);

		DontDestroyOnLoad(gameObject);
		
		string url = "https://studio.example/mobilegames/datagames/samuraicreed.xml";
		
		WWW www = new WWW(url);
		
		yield return www;

		if (www.error == null) {

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, the parser does not fetch external entities or DTDs.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			
			// A missing node or attribute throws here and ends the coroutine, so ResetAds is never
			// started.
			node1 = xmlDoc.SelectNodes("GameName/bannerAdToShow")[0];

			mgName1 = node1.Attributes.GetNamedItem("appName").Value;
			appId1 = node1.Attributes.GetNamedItem("appId").Value;
			comId = node1.Attributes.GetNamedItem("comId").Value;
			shouldUse = node1.Attributes.GetNamedItem("shouldUse").Value;

			if (shouldUse == "true") {
				TakeRandomId();
			}

			// packageId names this game's own element, whose shouldShow attribute turns the banner
			// on or off.
			node2 = xmlDoc.SelectNodes("GameName/"+ packageId)[0];
			
			shouldShowS = node2.Attributes.GetNamedItem("shouldShow").Value;

			// A banner for this same app is not shown.
			if (appId1 != packageId && shouldShowS == "true") {
				StartCoroutine(LoadTexture(smallBannerTexture, comImageLink + appId1 + "Banner.jpg"));
			
			}


		}

		// This runs even when the download failed, so a network error is retried after 60 seconds.
		StartCoroutine(ResetAds());

				
	}
	
	IEnumerator ResetAds () {
		
		yield return new WaitForSeconds (60);

		GuiTextureSizer(closeGui, 55f, 55f);

		DontDestroyOnLoad(gameObject);

		string url = "https://studio.example/mobilegames/datagames/samuraicreed.xml";
		
		WWW www = new WWW(url);
		
		yield return www;

		if (www.error == null) {

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			
			node1 = xmlDoc.SelectNodes("GameName/bannerAdToShow")[0];

			mgName1 = node1.Attributes.GetNamedItem("appName").Value;
			appId1 = node1.Attributes.GetNamedItem("appId").Value;
			comId = node1.Attributes.GetNamedItem("comId").Value;
			shouldUse = node1.Attributes.GetNamedItem("shouldUse").Value;

			if (shouldUse == "true") {
				TakeRandomId();
			}

			node2 = xmlDoc.SelectNodes("GameName/"+ packageId)[0];
			
			shouldShowS = node2.Attributes.GetNamedItem("shouldShow").Value;

			if (appId1 != packageId && shouldShowS == "true") {
				StartCoroutine(LoadTexture(smallBannerTexture, comImageLink + appId1 + "Banner.jpg"));
			
			}


		}
	
		// Restarting itself keeps the refresh going every 60 seconds for as long as this
		// persistent object lives.
		StartCoroutine(ResetAds());
		
	}

	void TakeRandomId () {
		
		// The int overload excludes the maximum, so the range is 1 to 8 and the default branch is
		// not reached.
		int randIdTake = Random.Range(1, 9);

		 switch (randIdTake) {
		 case 1:
			appId1 = node1.Attributes.GetNamedItem("appId1").Value;
			comId = node1.Attributes.GetNamedItem("comId1").Value;
			break;
		 case 2:
			appId1 = node1.Attributes.GetNamedItem("appId2").Value;
			comId = node1.Attributes.GetNamedItem("comId2").Value;
			break;
		 case 3:
			appId1 = node1.Attributes.GetNamedItem("appId3").Value;
			comId = node1.Attributes.GetNamedItem("comId3").Value;
			break;
		 case 4:
			appId1 = node1.Attributes.GetNamedItem("appId4").Value;
			comId = node1.Attributes.GetNamedItem("comId4").Value;
			break;
		 case 5:
			appId1 = node1.Attributes.GetNamedItem("appId5").Value;
			comId = node1.Attributes.GetNamedItem("comId5").Value;
			break;
		 case 6:
			appId1 = node1.Attributes.GetNamedItem("appId6").Value;
			comId = node1.Attributes.GetNamedItem("comId6").Value;
			break;
		 case 7:
			appId1 = node1.Attributes.GetNamedItem("appId7").Value;
			comId = node1.Attributes.GetNamedItem("comId7").Value;
			break;
		 case 8:
			appId1 = node1.Attributes.GetNamedItem("appId8").Value;
			comId = node1.Attributes.GetNamedItem("comId8").Value;
			break;
		 default:
			appId1 = node1.Attributes.GetNamedItem("appId1").Value;
			comId = node1.Attributes.GetNamedItem("comId1").Value;
			break;
		}
	}

	void ShowAd () {

		// Slides the banner in, and CloseIn slides it back out 15 seconds later; an x of -2 is
		// used elsewhere to move it off screen.
		iTween.MoveTo(this.transform.gameObject, iTween.Hash ("x", 0.78f, "y", 0.44f, "time", 0.55, "delay", 0.1, "easetype", "spring"));

		StartCoroutine(CloseIn());
		
	}

	IEnumerator CloseIn () {

		yield return new WaitForSeconds (15);

		iTween.MoveTo(this.transform.gameObject, iTween.Hash ("x", -2, "time", 0.55, "delay", 0.1 ,"easetype", "spring"));

	}

	IEnumerator LoadTexture (GameObject texturename, string imglink) {
		
		WWW www = new WWW (imglink);
		yield return www;
		
		if (www.error == null) {
			
			DontDestroyOnLoad (texturename);
			// The banner is 300 by 300 at the 1280x800 reference, scaled to the screen.
			GuiTextureSizer(smallBannerTexture.GetComponent<GUITexture>(), 300f, 300f);
			closeGui.gameObject.SetActive (true);
			// The banner loaded before is released, so each refresh keeps one texture only.
			Destroy (loadedBanner);
			loadedBanner = www.texture;
			texturename.GetComponent<GUITexture>().texture = loadedBanner;
			ShowAd ();

		}
	}

	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight) {
		
		// For example, on a 1920x1080 screen, 55 by 55 becomes 1920*55/1280 = 82.5 by 1080*55/800
		// = 74.25 pixels.
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		
	}

	void  Update (){

		// Clicks are ignored while LoginObj, MoreGameP or ExitPage exist or the more-games panel
		// is showing.
		if (GameObject.Find("LoginObj") == null && GameObject.Find("MoreGameP") == null && GameObject.Find("ExitPage") == null && !MoreGameAction.ismoreGameShowing) {
			
			ButtonClick ();
			
		}
	}

	void OnLevelWasLoaded (int level) {
				
		// Loading any scene other than TryAgain slides the banner off screen.
		if (Application.loadedLevelName != "TryAgain") {

			iTween.MoveTo(this.transform.gameObject, iTween.Hash ("x", -2, "time", 0.55, "delay", 0.1 ,"easetype", "spring"));

		} 
		
	}

		
	void ButtonClick () {
		
		if (closeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && closeGui.gameObject.activeInHierarchy) {

			iTween.MoveTo(this.transform.gameObject, iTween.Hash ("x", -2, "time", 0.55, "delay", 0.1 ,"easetype", "spring"));
		}
		
		
		// A click inside the close box never opens the store, even where the two rects overlap.
		if (!closeGui.GetScreenRect().Contains(Input.mousePosition)) {
			
			if (smallBannerTexture.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && smallBannerTexture.GetComponent<GUITexture>().gameObject.activeInHierarchy) {
				
				// The link joins comId and appId1, in that order, after the market details prefix.
				Application.OpenURL(comMarketLink + comId + appId1);
			}
			
		}
		
		
	}
	
	
}
