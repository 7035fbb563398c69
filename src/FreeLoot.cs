/*
 * Tracks a single stored free-loot claim ("NoOfFreeLoot") on labels, a claim sprite and a red
 * badge. GainSomethingByTime raises the count to at most 1. ClaimFreeLoot zeroes it, sends
 * "StartNextTime" to this object, and starts a coin payout that ends with a toast. CheckLootStuff
 * rereads the stored value after each change and refreshes the level-selection message.
 */
using UnityEngine;
using System.Collections;

public class FreeLoot : MonoBehaviour {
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
		noOfLoot=PlayerPrefs.GetInt("NoOfFreeLoot");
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
      
		// Only the increment is guarded, so repeated calls cap the count at 1; saving and
		// refreshing always run.
		if(noOfLoot<1)
		noOfLoot++;
		PlayerPrefs.SetInt("NoOfFreeLoot",noOfLoot);
		LootTextNo.text=noOfLoot.ToString();
		strokeLootTxt.text=LootTextNo.text;
		CheckLootStuff();
	}
	public int noOfCoinsToLoad=5;
	void ClaimFreeLoot()
	{
		if(noOfLoot>0)
		{
			noOfLoot--;
			// DontRequireReceiver lets the claim go ahead even when nothing on this object handles
			// StartNextTime.
			SendMessage("StartNextTime",SendMessageOptions.DontRequireReceiver);
            PlayerPrefs.SetInt("NoOfFreeLoot",0);
            StartCoroutine(StartCoinsAnimation());
            CheckLootStuff();
		}
	}
   IEnumerator StartCoinsAnimation()
    {

        for (int i = 0; i < noOfCoinsToLoad; i++) 
        {
            GameObject coinObj=   Instantiate(CoinsAnimationPref);
            Destroy(coinObj,1f);
            yield return  new WaitForSeconds(timeBetweenLoadCoins);
            // Coins only: with 5 steps the payout adds 0+1+2+3+4 = 10 coins.
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+i);
            FindObjectOfType<LevelSelection>().UpdateCoinsAndGems();
            if(  i>=noOfCoinsToLoad-1)
            {
                ToastMsg("Next Loot Will Be After \n"+nextLootTime);
            }
        }
    }
       
    private void ToastMsg(string s)
    {
        
        // An existing toast blocks a new one until it is destroyed.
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
