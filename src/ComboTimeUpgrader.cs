/*
 * Shows and sells levels 0 to 4 of one combo's timing, kept in PlayerPrefs under a key built from
 * comboNo. UpdateComboDetail maps the stored level to a bar fill in quarter steps and to the next
 * level's price. UpdateComboTime checks for blocking panels and enough Gems, then
 * DeductAndUpgradeCombo saves Gems and the level, refreshes the currency panel and this display,
 * and shows a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboTimeUpgrader : MonoBehaviour {

	/// <summary>
	/// prices[n] is the cost to go from level n to n+1, so it needs at least four entries.
	/// </summary>
	public int[] prices = new int[]{4,10,20,35};
	public Text priceText;
	public Text PricestrockTxt;
	public int comboNo;
    public Image barElement;
    public Image buttonGreenBar;
	public GameObject amazingPanelPref;
	GameObject amazingPanel;
	
	void Start () {
		UpdateComboDetail();
	}
	
	
	void UpdateComboDetail ()
	{
        switch(PlayerPrefs.GetInt("Combo"+comboNo+"TimeLevel"))
		{
            case 0:
                barElement.fillAmount = 0f;
                priceText.text = prices[0] + "";
                PricestrockTxt.text = priceText.text;
                Debug.Log(prices[0] + "");
                break;
            case 1:
                barElement.fillAmount = 0.25f;
                priceText.text = prices[1] + "";
                PricestrockTxt.text = priceText.text;
                break;
            case 2:
                barElement.fillAmount = 0.5f;
                priceText.text = prices[2] +"";
                PricestrockTxt.text = priceText.text;
                break;
            case 3:
                barElement.fillAmount = 0.75f;
                priceText.text = prices[3] + "";
                PricestrockTxt.text = priceText.text;
                break;
            // At level 4, the maximum, the green bar is hidden and Maxed is shown in a smaller
            // font.
            case 4:
                priceText.text = "Maxed";
                buttonGreenBar.enabled = false;
                PricestrockTxt.text = priceText.text;
                barElement.fillAmount = 1;
                priceText.fontSize = 23;
                PricestrockTxt.fontSize = 23;
                break;
        }
	}
	
	public void UpdateComboTime()
	{
		// Any open toast, message or store panel blocks the purchase.
		if(FindObjectOfType<ToostPanel>() ||FindObjectOfType<AmazingPanel>()||FindObjectOfType<StorePanel>())
		{
			return;
		}
		Debug.Log("Upgradeing Combo");
        int level = PlayerPrefs.GetInt("Combo" + comboNo + "TimeLevel");
        Debug.Log(level + "Level No IS");
        if (level < 4)
		{
            // Example: level 2 and 25 Gems pays prices[2] = 20, leaving 5 Gems, and stores level
            // 3, which shows a 0.75 bar and price 35.
            if (PlayerPrefs.GetInt("Gems") >= prices[level])
			{
				Debug.Log("Executing this");
                DeductAndUpgradeCombo(prices[level],level);
			}
		}
	}
	
	void DeductAndUpgradeCombo (int price ,int levelNo)
	{
		Debug.Log("Deduct ing  this");
        PlayerPrefs.SetInt("Gems", (PlayerPrefs.GetInt("Gems") - price));
        PlayerPrefs.SetInt("Combo" + comboNo + "TimeLevel", (levelNo + 1));
		UpgradeCurrencyPanel();
		UpdateComboDetail();
		ShowAmazingMessage("You Have Increase\nThe Combo Time ");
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
