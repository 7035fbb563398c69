/*
 * Drives a four-step upgrade of player strength. The stored "PlayerStrength" level, 0 to 4, sets
 * how full the progress bar is and which price from prices is shown. UpdateStrength buys the next
 * step only when no toast, amazing popup or store is open, the level is below 4, and enough gems
 * are stored. DeductAndUpgradeCombo then takes the gems and raises the level. It asks an
 * UpgradePage to refresh its currency display, redraws this upgrader and opens a message popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrengthTimeUpgrader : MonoBehaviour
{
    public Text priceText;
    public Text PricestrockTxt;
    public Image barElement;

    public Image buttonGreenBar;

    /// <summary>
    /// Entry i is the gem price of going from level i to level i+1, so indices 0 to 3 must line up
    /// with the levels handled below.
    /// </summary>
    public int[] prices = new int[4] { 4, 10, 20, 35 };


    public GameObject amazingPanelPref;
    private GameObject amazingPanel;
    // Use this for initialization
    void Start()
    {
        UpdateComboDetail();
    }

    void UpdateComboDetail()
    {

        // Level n fills the bar to n/4. For example, level 2 gives a fill of 0.5 and, with the
        // default prices, a price of 20. Level 4 shows "Maxed", hides the green button bar and
        // sets both labels to font size 23.
        switch (PlayerPrefs.GetInt("PlayerStrength"))
        {
            case 0:
                barElement.fillAmount = 0;
                priceText.text = prices[0].ToString();
                PricestrockTxt.text = priceText.text;
                Debug.Log(prices[0].ToString());
                break;
            case 1:
                barElement.fillAmount = 0.25f;
                priceText.text = prices[1].ToString();
                PricestrockTxt.text = priceText.text;
                break;
            case 2:
                barElement.fillAmount = 0.5f;
                priceText.text = prices[2].ToString();
                PricestrockTxt.text = priceText.text;
                break;
            case 3:
                barElement.fillAmount = 0.75f;
                priceText.text = prices[3].ToString();
                PricestrockTxt.text = priceText.text;
                break;
            case 4:
                priceText.text = "Maxed";
                buttonGreenBar.enabled = false;
                PricestrockTxt.text = priceText.text;
                barElement.fillAmount = 1f;
                priceText.fontSize = 23;
                PricestrockTxt.fontSize = 23;
                break;
        }
    }

    public void UpdateStrength()
    {
        if (FindObjectOfType<ToostPanel>() || FindObjectOfType<AmazingPanel>() || FindObjectOfType<StorePanel>()) {

            return;
        }
        int levelNo = PlayerPrefs.GetInt("PlayerStrength");
        Debug.Log(levelNo + "Level No IS");
        // The level check is evaluated first, so prices is not indexed with 4 once the level is
        // maxed. For example, level 1 with 12 gems passes against a price of 10.
        if (PlayerPrefs.GetInt("PlayerStrength") < 4 && PlayerPrefs.GetInt("Gems") >= prices[levelNo])
        {
            Debug.Log("Executing this");
            DeductAndUpgradeCombo(prices[levelNo],levelNo);
           
        }
    }

    void DeductAndUpgradeCombo(int price, int levelNo)
    {
        Debug.Log("Deduct ing  this");
        PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - price);
        PlayerPrefs.SetInt("PlayerStrength", levelNo+1);
        UpgradeCurrencyPanel();
        UpdateComboDetail();
        ShowAmazingMessage("You Have Increase\nThe Player Strength ");
    }

    private void ShowAmazingMessage(string s)
    {
        // A new popup is created only while no earlier one from this upgrader still exists.
        if (!amazingPanel)
        {
            amazingPanel = Instantiate(amazingPanelPref);
            amazingPanel.GetComponent<AmazingPanel>().SetMessage(s);
        }
    }


    void UpgradeCurrencyPanel()
    {
        if (FindObjectOfType<UpgradePage>())
        {
            FindObjectOfType<UpgradePage>().UpdateCoinsAndGems();
        }
    }



    // Update is called once per frame
    void Update()
    {

    }
}
