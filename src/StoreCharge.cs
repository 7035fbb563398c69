/*
 * Sells in-game items for a stored currency and shows a success or failure toast for each attempt.
 * Both balances live in PlayerPrefs under the keys held in currencyString and itemString, so each
 * instance can be set up to trade a different pair. A purchase tier reads the matching index of
 * prices and itemsA, deducts the price, adds the items and then asks whichever of LevelSelection,
 * UpgradePage and LevelComplete are in the scene to refresh their totals. ItemPurchaseSuccessfully
 * takes a separate path that adds fixed amounts to the "Gems" key without spending anything.
 */
using UnityEngine;

public class StoreCharge : MonoBehaviour
{
    #region Prices
    /// <summary>
    /// This is used to decide Stars and gems --> coins and Vise Versa
    /// </summary>
    public string currencyString;

    /// <summary>
    /// Which Item want to decide (gems or stars)
    /// </summary>
    public string itemString;

    /// <summary>
    /// which message you want to dispaly when they purchase
    /// </summary>
    public string msgItem;

    /// <summary>
    /// Prices for different items to be purchased 
    /// </summary>
    public int[] prices = new int[] { 0, 200, 350, 700, 1200 };

    /// <summary>
    /// Amount of items granted for each purchase
    /// </summary>
    public int[] itemsA = new int[] { 0, 2, 3, 4, 8 };
    #endregion
    #region ToastMsg
    //Pannel when Purchase is Done Success
    GameObject toastPanel;
    /// <summary>
    /// The prefab is cloned on demand and the clone is kept in toastPanel; no second clone is made
    /// while that one still exists.
    /// </summary>
    public GameObject toastPanelPref;
    GameObject toastPanelNeg;
    public GameObject toastPanelPrefNeg;
    #endregion
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    #region CurrencyRelated
    /// <summary>
    /// Subtracts with no lower bound, so it can push the balance below zero; the purchase methods
    /// check the balance before calling it.
    /// </summary>
    public void DeductCurrency(int priceToDeduct)
    {
        PlayerPrefs.SetInt(currencyString, PlayerPrefs.GetInt(currencyString) - priceToDeduct);
    }
    /// <summary>
    /// Adds to the itemString balance, then refreshes each of the three screens only if an instance
    /// of it is in the scene; each refresh searches the scene a second time for the call.
    /// </summary>
    void AssignItem(int itemAmount)
    {
        PlayerPrefs.SetInt(itemString, PlayerPrefs.GetInt(itemString) + itemAmount);
        if (FindObjectOfType<LevelSelection>())
        {
            FindObjectOfType<LevelSelection>().UpdateCoinsAndGems();
        }
        if (FindObjectOfType<UpgradePage>())
        {
            FindObjectOfType<UpgradePage>().UpdateCoinsAndGems();
        }
        if (FindObjectOfType<LevelComplete>())
        {
            FindObjectOfType<LevelComplete>().UpdateCoinsAndGems();
        }
    }
    /// <summary>
    /// Tier 1 example with the default arrays: a balance of 150 fails the check against prices[1] =
    /// 200 and only the failure toast shows, while a balance of 250 drops to 50 and itemsA[1] = 2
    /// items are added.
    /// </summary>
    void PurchaseItem1()
    {
        if (PlayerPrefs.GetInt(currencyString) >= prices[1])
        {
            DeductCurrency(prices[1]);
            AssignItem(itemsA[1]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[1] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    /// <summary>
    /// Same steps as tier 1 with index 2: with the defaults it costs 350 and grants 3.
    /// </summary>
    void PurchaseItem2()
    {
        if (PlayerPrefs.GetInt(currencyString) >= prices[2])
        {
            DeductCurrency(prices[2]);
            AssignItem(itemsA[2]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[2] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    void PurchaseItem3()
    {
        if (PlayerPrefs.GetInt(currencyString) >= prices[3])
        {
            DeductCurrency(prices[3]);
            AssignItem(itemsA[3]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[3] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    /// <summary>
    /// Highest tier: with the defaults it costs 1200 and grants 8; index 0 of both arrays is read
    /// by no tier.
    /// </summary>
    void PurchaseItem4()
    {

        if (PlayerPrefs.GetInt(currencyString) >= prices[4])
        {
            DeductCurrency(prices[4]);
            AssignItem(itemsA[4]);
            ToastMsg("You Was Successfully Purchases \n" + itemsA[4] + " " + msgItem);
        }
        else
        {
            ToastMsgNeg("You Donot Have Enough\n" + currencyString);
        }
    }
    /// <summary>
    /// Adds gems straight to the "Gems" key with no balance check or deduction; the amounts are
    /// written into each case rather than taken from prices or itemsA.
    /// </summary>
    public void ItemPurchaseSuccessfully(int itemNo)
    {
        // Any itemNo outside 1 to 4 matches no case, so nothing is added and no toast appears.
        switch (itemNo)
        {
            case 1:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 200);
                ToastMsg("You Was Successfully Purchases \n200 Gems");
                break;
            case 2:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 500);
                ToastMsg("You Was Successfully Purchases \n500 Gems");
                break;
            case 3:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 1500);
                ToastMsg("You Was Successfully Purchases \n1500 Gems");
                break;
            case 4:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 4000);
                ToastMsg("You Was Successfully Purchases \n4000 Gems");
                break;
        }
    }
    #endregion
    #region ToastMsgFunction
    /// <summary>
    /// Creates the success panel, starts every JUIAnimation in it with the EnterNavBar type and
    /// then sets its text.
    /// </summary>
    void ToastMsg(string s)
    {
        // Unity's bool test treats a destroyed panel as missing, so a new toast is made only after
        // the previous one is destroyed; a message sent while one is showing is dropped.
        if (!toastPanel)
        {
            toastPanel = Instantiate(toastPanelPref);
            JUIAnimation[] anim = toastPanel.GetComponentsInChildren<JUIAnimation>();
            foreach (JUIAnimation a in anim)
            {
                a.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
            toastPanel.GetComponent<ToostPanel>().SetMessage(s);
        }
    }
    /// <summary>
    /// Works like ToastMsg for failures but with its own prefab and cached panel, so a success
    /// toast and a failure toast can be on screen at once.
    /// </summary>
    void ToastMsgNeg(string s)
    {
        if (!toastPanelNeg)
        {
            toastPanelNeg = Instantiate(toastPanelPrefNeg);
            JUIAnimation[] anim = toastPanelNeg.GetComponentsInChildren<JUIAnimation>();
            foreach (JUIAnimation a in anim)
            {
                a.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
            toastPanelNeg.GetComponent<ToostPanel>().SetMessage(s);
        }
    }
    #endregion
}
