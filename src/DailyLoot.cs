/*
 * Keeps a stored daily-loot count ("NoOfDailyLoot") on a pair of labels, plus a claim sprite and
 * red badge that switch on when it is above zero. GainSomethingByTime adds one and ClaimDailyLoot
 * spends one. Both save the count and re-run CheckLootStuff, which rereads it and refreshes the
 * level-selection message. A claim also runs a payout coroutine that ends with a toast.
 */
using UnityEngine;
using System.Collections;

public class DailyLoot : MonoBehaviour {
	public TextMesh LootTextNo;
	public TextMesh strokeLootTxt;
	public SpriteRenderer claimRenderer;
	public  Sprite claimActive;
	public  Sprite claimDeActive;
	public SpriteRenderer redpanel;
	int noOfLoot;
	public int nextLootTime;
    public GameObject CoinsAnimationPref;
    public  float timeBetweenLoadCoins;
    GameObject toastPanel;
    public GameObject toastPanelPref;
	void Start () {
		CheckLootStuff();
	}

	void CheckLootStuff()
	{
		noOfLoot=PlayerPrefs.GetInt("NoOfDailyLoot");
		LootTextNo.text=noOfLoot.ToString();
		strokeLootTxt.text=LootTextNo.text;

		// At zero the labels are blanked rather than showing "0".
		if(noOfLoot==0)
		{
			claimRenderer.sprite=claimDeActive;
			redpanel.enabled=false;

			LootTextNo.text=string.Empty;
			strokeLootTxt.text=string.Empty;
		}
		else
		{
			claimRenderer.sprite=claimActive;
			redpanel.enabled=true;
		}
		FindObjectOfType<LevelSelection>().SetMessageLoot();
	}
	void GainSomethingByTime()
	{
		noOfLoot++;
		PlayerPrefs.SetInt("NoOfDailyLoot",noOfLoot);
		LootTextNo.text=noOfLoot.ToString();
		strokeLootTxt.text=LootTextNo.text;
		CheckLootStuff();
	}
    public int noOfCoinsToLoad=5;
	void ClaimDailyLoot()
	{
		if(noOfLoot>0)
			{
				noOfLoot--;
                StartCoroutine(StartCoinsAnimation());
				PlayerPrefs.SetInt("NoOfDailyLoot",noOfLoot);
				noOfLoot=PlayerPrefs.GetInt("NoOfDailyLoot");
				Debug.Log("no of loot is"+noOfLoot);
				CheckLootStuff();
			}
	}
	
   IEnumerator StartCoinsAnimation()
    {
        for (int i = 0; i < noOfCoinsToLoad; i++) {
            GameObject coinObj=   Instantiate(CoinsAnimationPref);
            Destroy(coinObj ,1f);
            yield return  new WaitForSeconds(timeBetweenLoadCoins);
            // Coins rise by the loop index, so 5 steps pay 0+1+2+3+4 = 10 coins, plus one gem per
            // step.
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+i);
            PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems")+1);
            FindObjectOfType<LevelSelection>().UpdateCoinsAndGems();
             // True only on the final step, so each payout shows a single toast.
             if(  i>=noOfCoinsToLoad-1)
             {
                 ToastMsg("Next Loot Will Be After \n"+nextLootTime+" Hours");
             }
        }
    }
       
    private void ToastMsg(string s)
    {
        
        // An existing toast blocks a new one; Unity's overloaded null check treats a destroyed
        // panel as absent.
        if (!toastPanel) {
            toastPanel=  Instantiate(toastPanelPref);
            JUIAnimation[]  anims=  toastPanel.GetComponentsInChildren<JUIAnimation>();
            foreach (var item in anims) {
                item.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
            toastPanel.GetComponent<ToostPanel>().SetMessage(s);
        }
    }
}
