/*
 * Shows and sells levels 1 to 3 of one combo, kept in PlayerPrefs under a key built from comboNo,
 * and treats a stored 0 as level 1. UpdateComboDetail sets the price and level texts, and
 * UpdateBarElement lights one bar per level. UpgradeCombo checks for blocking panels and enough
 * Gems, then DeductAndUpgradeCombo saves Gems and the new level and refreshes the display.
 */
using UnityEngine;

public class ComboUpgrader : MonoBehaviour {

	/// <summary>
	/// price[n] is the cost to go from level n to n+1; price[0] is never charged because level 0 is
	/// treated as 1.
	/// </summary>
	public int[] price = new int[]{0,20,40,60};
	public TextMesh priceText;
	public TextMesh stockPriceTxt;
	public TextMesh levelText;
	public TextMesh strockLevelTxt;
	public GameObject[] barElement;
	public int comboNo;
	public GameObject amazingPanelPref;
	GameObject amazingPanel;
	void Start () {
		UpdateComboDetail();
	}
	
	
	void UpdateComboDetail ()
	{
		switch(PlayerPrefs.GetInt("ComboUpgrade"+comboNo))
		{
		case 0:
			// On a first visit this stores level 1, so later reads and UpdateBarElement see 1.
			PlayerPrefs.SetInt("ComboUpgrade"+comboNo,1);
			priceText.text = price[1]+"";
			stockPriceTxt.text = priceText.text;
			levelText.text = "Level 3/1";
			break;
		case 1:
			priceText.text = price[1]+"";
			stockPriceTxt.text = priceText.text;
			levelText.text = "Level 3/1";
			break;
		case 2:
			priceText.text = price[2]+"";
			stockPriceTxt.text = priceText.text;
			levelText.text = "Level 3/2";
			break;
		case 3:
			priceText.text = string.Empty;
			stockPriceTxt.text = priceText.text;
			levelText.text = "Level 3/3";
			break;
		}
		UpdateBarElement();
	}
	
	void UpdateBarElement ()
	{
		int temp = PlayerPrefs.GetInt("ComboUpgrade"+comboNo);
		if(temp == 0)
			{
				temp =1;
			}
		// All bars are cleared first, then the first temp bars are lit, so barElement needs at
		// least three entries for level 3.
		for(int i=0;i<barElement.Length;i++)
		{
			barElement[i].SetActive(false);
		}
		for(int i=0;i<temp;i++)
		{
			barElement[i].SetActive(true);
		}
	}
	
	public void UpgradeCombo()
	{
		if(FindObjectOfType<ToostPanel>() ||FindObjectOfType<AmazingPanel>()||FindObjectOfType<StorePanel>())
		{
			return;
		}
		Debug.Log("Upgradeing Combo");
		int levelNo = PlayerPrefs.GetInt("ComboUpgrade"+comboNo);
		Debug.Log(levelNo + "Level No IS");
		if(PlayerPrefs.GetInt("ComboUpgrade"+comboNo) < 3)
		{
			if(levelNo == 0 || levelNo ==1)
			{
				levelNo = 1;
			}
			// Example: level 1 with 30 Gems pays price[1] = 20, stores level 2 and then shows the
			// price 40.
			if(PlayerPrefs.GetInt("Gems") >= price[levelNo])
			{
				Debug.Log("Executing this");
				DeductAndUpgradeCombo(price[levelNo],levelNo);
			}
		}
	}
	
	void DeductAndUpgradeCombo (int price ,int levelNo)
	{
		Debug.Log("Deduct ing  this");
		PlayerPrefs.SetInt("Gems",(PlayerPrefs.GetInt("Gems")-price));
		// The stored level becomes levelNo + 1, and the message names that new level.
		PlayerPrefs.SetInt("ComboUpgrade"+comboNo,(levelNo+1));
		UpgradeCurrencyPanel();
		UpdateComboDetail();
		ShowAmazingMessage("You Have Upgrade To \nLevel "+(levelNo+1));
	}
	
	void ShowAmazingMessage(string s)
	{
		if(!amazingPanel)
		{
		amazingPanel = Instantiate(amazingPanelPref);
		amazingPanel.GetComponent<AmazingPanel>().SetMessage(s);
		}
	}
	
	void UpgradeCurrencyPanel()
	{
		if(FindObjectOfType<UpgradePage>())
		{
			FindObjectOfType<UpgradePage>().UpdateCoinsAndGems();
		}
	}
	void Update () {
		
	}
}
