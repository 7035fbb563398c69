/*
 * Drives the level selection screen. On Start it scales each GUITexture from a 1280x800 layout to
 * the current screen. It also fills the coin, gem and loot counts from PlayerPrefs and runs the
 * per-visit ad, sign-in prompt and last-unlocked-level blink logic. Every frame it tests the mouse
 * against GUITexture rects for the back, loot, training and store buttons, then raycasts into 2D
 * colliders for level buttons. The loot and training panels exclude each other through the
 * isLoaded flags, and the three stores exclude each other and block level picks while any one
 * exists. Static counters survive scene reloads and pace the ads and prompts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour 
{
	public GUITexture bg;
	public GUITexture panelUp;
	public GUITexture backBtn;
	public GUITexture plusBolt;
	public GUITexture plusCoin;
	public GUITexture plusDiamond;
	
	public GUITexture powerSymbol;
	public GUITexture coinSymbol;
	public GUITexture diamondSymbol;
	
	public GUITexture lootBox;
	public GUITexture trainingSymbol;
	
	/// <summary>
	/// Start points these at lootPanelPref and trainPanelPref as they are, without Instantiate, so
	/// the enter and exit animations play on those assigned objects.
	/// </summary>
	protected GameObject lootPanel;
	protected GameObject trainPanel;
	
	public GameObject connectwithgooglePref;
	public GameObject connectWithFriendsPref;
	GameObject connectWithGoogle;
	GameObject connectWithFriends;
	/// <summary>
	/// Static, so it survives scene reloads; ShowConnectWithGoogle cycles it from 0 up to 5 and
	/// back to 0.
	/// </summary>
	public static int countFoGoogleConnect = 0;
	
	/// <summary>
	/// Reference layout size that every GuiTextureSizer call scales against.
	/// </summary>
	private float buildTexPageWidth=1280;
	private float buildTexPageHeight=800;
	
	/// <summary>
	/// Counts consecutive unlocked levels starting at 1; only BlinkButtonLastPlayed changes it.
	/// </summary>
	int lastCount=0;
	
	public GUIText noOfLootText;
	public GUITexture redLootPanel;
	public GUITexture rightPanel;	// THE TRAINING I SEE
	
	public GUIText coinsTxt;
	public GUIText gemsTxt;
	
	public GameObject lootPanelPref;
	public GameObject trainPanelPref;
	
	/// <summary>
	/// Set by LoadLootPanel and LoadTrainingPanel; while either is true, neither panel can open.
	/// LootPanel.ExitPanel resets isLoadedLootPanel.
	/// </summary>
	public bool isLoadedLootPanel;
	public bool isLoadedTrainPanel;
	
	public GameObject powerStorePref;
	public GameObject coinsStorePref;
	public GameObject gemsStorePref;
	
	/// <summary>
	/// Hold the instantiated store; while any of them exists, no store opens and level buttons are
	/// ignored.
	/// </summary>
	protected GameObject powerStore;
	protected GameObject coinsStore;
	protected GameObject gemsStore;
	
	public Camera cam;
	public Animator energyAnim;
	/// <summary>
	/// Static call counter for showSpecialAds that keeps counting across visits to this scene.
	/// </summary>
	public static int unityrewardCall=0;

	void Awake()
	{   
		LoadBgSound();
		
		// Level 1 is marked unlocked on every load, so BlinkButtonLastPlayed always counts at
		// least one level.
		PlayerPrefs.SetString("IsLevelLocked1","false");
	}
		
	void Start ()
	{
		lootPanel=lootPanelPref;
		trainPanel=trainPanelPref;
		
		GuiTextureSizer(bg,1280,800);
		GuiTextureSizer(panelUp,1280,79);
		GuiTextureSizer(backBtn,106,65);
		
		GuiTextureSizer(plusBolt,252,58);
		GuiTextureSizer(plusCoin,252,58);
		GuiTextureSizer(plusDiamond,252,58);
		
		GuiTextureSizer(powerSymbol,83,74);
		GuiTextureSizer(coinSymbol,55,74);
		GuiTextureSizer(diamondSymbol,54,65);
		GuiTextureSizer(lootBox,133,113);
		
		GuiTextureSizer(trainingSymbol,109,113);
		
		SetMessageLoot();
		UpdateCoinsAndGems();
		showSpecialAds();
		BlinkButtonLastPlayed();
		ShowConnectWithGoogle();
		ShowGPlus();

		
	}
	
	
	
	public void showSpecialAds()
	{
	// With the counter at 2 (the third call since it was 0), the JUnityAds rewards are granted
	// instead of an ad. Every other call schedules an ad after a random delay of 0 to 0.45 s.
	if(unityrewardCall==2)
		{
			if(FindObjectOfType<JUnityAds>())
			{
				FindObjectOfType<JUnityAds>().GiveRewards();
			}
		}
		else
		{
			StartCoroutine( ShowAd("levelsel",0f,0.45f));

		}	
		unityrewardCall++;
	}
	
	
	
    void LoadBgSound()
	{
		// Keeps one menu music object: it creates one from the MenuBg resource if none exists,
		// otherwise it moves the existing one to the main camera.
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
	
	void ShowConnectWithGoogle() 
	{
		// Traced cycle: a visit with the count at 0 shows the Google prompt and makes it 1. The
		// next visit makes it 2 and shows the friends prompt. Later visits take it to 3, 4 and 5,
		// and 5 resets it to 0, so the pattern repeats every five visits. Each prompt also needs
		// its service present and not yet connected.
		if(countFoGoogleConnect <= 0 )
		{
			if(FindObjectOfType<JGameServices>() && !FindObjectOfType<JGameServices>().isAlreadyConnected())
			{
				connectWithGoogle=Instantiate(connectwithgooglePref);
				int i=0;
				
				while(i < connectWithGoogle.GetComponentsInChildren<JUIAnimation>().Length)
				{
					connectWithGoogle.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
					i++;
				}
			}
		}
		countFoGoogleConnect++;
		
		if(countFoGoogleConnect==2 && FindObjectOfType<JFacebook>() && !FindObjectOfType<JFacebook>().isAlreadyConnected())
		{
			connectWithFriends=Instantiate(connectWithFriendsPref);
			
			int i=0;
			
			while(i < connectWithFriends.GetComponentsInChildren<JUIAnimation>().Length)
			{
				connectWithFriends.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
				i++;
			}
		}
		
		if(countFoGoogleConnect>4)
		{
			countFoGoogleConnect=0; 
		}
	}
	
	void ShowGPlus()
	{
		if(FindObjectOfType<JGplusCaller>())
		{
			FindObjectOfType<JGplusCaller>().ShoweButtons();																					
		}    
	}
	
	void HideGplus()
	{
		if(FindObjectOfType<JGplusCaller>())
		{
			FindObjectOfType<JGplusCaller>().HideButtons();						
		}   
	}
	
	void BlinkButtonLastPlayed()
	{
		// Walks levels 1 to 14 and stops at the first whose IsLevelLocked value is not "false";
		// lastCount is then the number of unlocked levels before it. Example: levels 1 to 3
		// unlocked and 4 locked gives lastCount 3 and blinks child "3". With all 14 unlocked, the
		// call comes from the i >= 14 branch with 14.
		for(int i=1;i<15;i++)
		{
			Debug.Log("I is " + i);
			if(PlayerPrefs.GetString("IsLevelLocked" + i)=="false")
			{
				Debug.Log("counts is "  + i); 
				lastCount++;
				
				if(i >= 14)
				{
				ObjectToBlickIs(lastCount);
				}
			}
			else
			{
				Debug.Log("By My Calculation " + lastCount);
				ObjectToBlickIs(lastCount);
				break;
			}
		}
	}
	
	void ObjectToBlickIs(int lastCount)
	{
		// Enables the Animator on the camera child named by the number; if there is no such child,
		// nothing happens.
		if(cam.transform.FindChild(lastCount+"")) 
		{
			cam.transform.FindChild(lastCount+"").gameObject.GetComponent<Animator>().enabled=true;
		}
	}
	
	IEnumerator ShowAd(string at, float xval , float yval)
	{
		// The wait is a random float between xval and yval seconds, and JAdController is looked up
		// only after it.
		yield return new WaitForSeconds(UnityEngine.Random.Range(xval,yval));
		if(FindObjectOfType<JAdController>())
		{
			FindObjectOfType<JAdController>().ShowAd(at);
		}
	}
	
	// THIS ABOVE RIGHT PANEL
	public void SetMessageTrain()
	{  
		int noOfTraining=PlayerPrefs.GetInt("NoOfTraining");
		
		if(noOfTraining>0)
		{
			rightPanel.gameObject.SetActive(true);
		}
		else
		{
			rightPanel.gameObject.SetActive(false);
		}
	}  

	public void UpdateCoinsAndGems()
	{
		coinsTxt.text=PlayerPrefs.GetInt("Coins")+"";
		gemsTxt.text=PlayerPrefs.GetInt("Gems")+"";
	} 
	
	public void SetMessageLoot()
	{  
		// Free and daily loot add up to one badge count. The number is written either way, but the
		// red panel shows only above zero.
		int noOfLoot= PlayerPrefs.GetInt("NoOfFreeLoot")+PlayerPrefs.GetInt("NoOfDailyLoot");
		
		if(noOfLoot>0)
		{
			noOfLootText.text=noOfLoot+"";
			redLootPanel.enabled=true;
		}
		else
		{
			noOfLootText.text=noOfLoot+"";
			redLootPanel.enabled=false;
		}
	}  

	void Update ()
	{
		ButtonClick();
		Check2DCollisionButton();
	}
	
	void LoadLootPanel()
	{    
		// Refuses to open while either panel is already marked open.
		if(!isLoadedLootPanel && !isLoadedTrainPanel)
		{
			isLoadedLootPanel=true;
			int i=0;
			while(i<lootPanel.GetComponentsInChildren<JUIAnimation>().Length)
			{
				lootPanel.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
				i++;
			}
		}
	}
	
	void UnLoadLootPanel()
	{    
		isLoadedLootPanel=false;
		{
			int i=0;
			while(i<lootPanel.GetComponentsInChildren<JUIAnimation>().Length)
			{
				lootPanel.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
				i++;
			}
		}
	} 
	
	void LoadTrainingPanel()
	{     
		if(!isLoadedLootPanel && !isLoadedTrainPanel)
		{
			isLoadedTrainPanel=true;
			int i=0;
			
			while(i<trainPanel.GetComponentsInChildren<JUIAnimation>().Length)
			{
				trainPanel.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
				i++;
			}
		}
	}
	
	void UnLoadTrainingPanel()
	{     
		isLoadedTrainPanel=false;
		int i=0;
		
		while(i<trainPanel.GetComponentsInChildren<JUIAnimation>().Length)
		{
			trainPanel.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
			i++;
		}
	}
	
	void ButtonClick()
	{
		// While a ConnectWithGoogle object exists, every GUITexture button is ignored for the
		// frame; the level raycast in Check2DCollisionButton still runs.
		if(FindObjectOfType<ConnectWithGoogle>())
		{
			return;
		}
		
		// LoadScene completes at the end of the frame, so HideGplus and the remaining checks in
		// this method still run.
		if(backBtn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) 
		{
			SceneManager.LoadScene("Menu");
			HideGplus();
		}
		
		if(lootBox.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) 
		{
			LoadLootPanel();
		}
		
		if(trainingSymbol.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) 
		{
			LoadTrainingPanel();
		}
		
		if(plusBolt.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) 
		{
			LoadPowerStore();
		}
		if(plusCoin.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) 
		{
			LoadCoinsStore();
		}
		if(plusDiamond.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) 
		{
			LoadGemsStore();
		} 
	}
	
	
	void LoadPowerStore()
	{
		// Any existing store, this one included, blocks opening another.
		if(powerStore || coinsStore || gemsStore)
		{
			return;
		}
		
		if(!powerStore)
		{
			powerStore=Instantiate(powerStorePref);
			
			int i=0;
			
			while(i<powerStore.GetComponentsInChildren<JUIAnimation>().Length)
			{
				powerStore.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
				i++;
			}
		}
	} 
	
	void LoadCoinsStore()
	{
		if(powerStore || coinsStore || gemsStore)
		{
			return;
		}
		
		if(!coinsStore)
		{
			coinsStore=Instantiate(coinsStorePref);
			
			int i=0;
			
			while(i<coinsStore.GetComponentsInChildren<JUIAnimation>().Length)
			{
				coinsStore.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
				i++;
			}
		}
	} 
	
	void LoadGemsStore()
	{
		if(powerStore || coinsStore || gemsStore)
		{
			return;
		}
		
		if(!gemsStore)
		{
			gemsStore=Instantiate(gemsStorePref);
			
			int i=0;
			
			while(i<gemsStore.GetComponentsInChildren<JUIAnimation>().Length)
			{
				gemsStore.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
				i++;
			}
		}
	} 


	void Check2DCollisionButton()
	{
		// A zero-direction ray returns only a collider that overlaps the clicked world point.
		RaycastHit2D hit=Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition),Vector2.zero); 

		if(hit.collider!=null && Input.GetMouseButtonDown(0))
		{
			if(hit.transform.tag=="LevelBtn") 
			{
				if(!hit.transform.GetComponent<LevelEvent>().isLock)
				{
					// Even an unlocked level does nothing while a store is open.
					if(powerStore || coinsStore || gemsStore)
					{
						return;
					}

					// The button's object name is the level number; int.Parse throws on a
					// non-numeric name.
					PlayerPrefs.SetInt("Level",int.Parse(hit.transform.name));

					SceneManager.LoadScene("Upgrade");
					HideGplus();
				}
			}
		} 
	} 
	
	void BlinkTheEnergyBar()
	{   
		energyAnim.enabled=true; 
		
	} 
	
	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Example: 106x65 on a 1920x1080 screen gives 1920*106/1280 = 159 by 1080*65/800 = 87.75
		// pixels. The inset origin stays at 0,0, so the transform sets the placement.
		guitextureName.pixelInset = new Rect(0, 0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height* (textureHeight/buildTexPageHeight)); 
	}  
	
}
