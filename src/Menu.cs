/*
 * Runs the main menu. Start scales the title and play-button GUITextures from a 1280x800 layout,
 * makes sure the menu music object exists, schedules an ad after a random delay of up to 0.45 s,
 * and reports the screen and saved Level to Google Analytics. Update loads LevelSelection when the
 * play button is clicked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

    public GUITexture bgMenu;
    public GUITexture samuraicreed;
    public GUITexture riseofGui;
    public GUITexture playbtn;

    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;

    JGoogleAnalytics jGoogleAnalytics;
	// Use this for initialization
	void Start () {

       GuiTextureSizer(bgMenu,1280,800);
       GuiTextureSizer(samuraicreed,969,151);
       GuiTextureSizer(riseofGui, 372, 103);
       
       GuiTextureSizer(playbtn, 402, 199); 
	
		LoadBgSound();
	
		
		StartCoroutine(ShowAd("menu",0f,0.45f));
		
		SendDataToGoogle();
	}	
	
	void LoadBgSound()
	{
		if(FindObjectOfType<MenuBgSound>() == null)
		{
			GameObject bgSound  =  Instantiate(Resources.Load("MenuBg")) as GameObject;
			bgSound.transform.position=Camera.main.transform.position;
		}
		else
		{
			if(Camera.main)
			{
				FindObjectOfType<MenuBgSound>().transform.position=Camera.main.transform.position;
			}
		}
	}
	
	
	void SendDataToGoogle()
	{   
		// The analytics object is looked up once per Start; if none exists, nothing is sent.
		if(FindObjectOfType<JGoogleAnalytics>())
		{   
			jGoogleAnalytics=FindObjectOfType<JGoogleAnalytics>();
			
		}
		
		if(jGoogleAnalytics)
		{
			jGoogleAnalytics.SendView("Menu");
			jGoogleAnalytics.SetKey("SCREEN","Menu");
			jGoogleAnalytics.SendEvent("Level",""+PlayerPrefs.GetInt("Level"),"At MENU");
			
		}
		
	}
	
	IEnumerator ShowAd(string at, float xval , float yval)
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(xval,yval));
		if(FindObjectOfType<JAdController>())
		{
			FindObjectOfType<JAdController>().ShowAd(at);
		}
	}

	void ShowCBigAds()
	{
		// Sends ShowCBigAds by name to an object called AdController, and does nothing if none is
		// found.
		if(GameObject.Find("AdController"))
		{
			GameObject.Find("AdController").SendMessage("ShowCBigAds");
		}
	}   
	
	void Update () {
	
		ButtonClick();
	}
	
	
	void ButtonClick()
	{

		if(playbtn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) 
		{
			SceneManager.LoadScene("LevelSelection");
		}   
	}
	

    /// <summary>
    /// Width is the screen width times the design width over 1280; height is the screen height
    /// times the design height over 800.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }  
	
}
