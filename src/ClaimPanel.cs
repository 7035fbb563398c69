/*
 * Shows the stored "TreasureCollected" count and spends one unit per claim on a timed coin-and-gem
 * payout. ClaimLoot persists the decrement, starts the payout coroutine and refreshes the labels.
 * When the payout ends, or a claim finds nothing left, CheckLootToLoadLevelSelection either loads
 * the level-selection scene or swaps to the strength panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ClaimPanel : MonoBehaviour {
	public int noOfLoot;
    public int noOfCoinsToLoad=5;
	public TextMesh lootNoTxt;
	public TextMesh strokLootNoTxt;
    public GameObject CoinsAnimationPref;
    public	float timeBetweenLoadCoins;
    public GameObject strengthPanel;

	void Start () {
		SetLoot ();
	}
	void SetLoot()
	{
		// Both labels are rebuilt from the stored value, so they always mirror PlayerPrefs after
		// this call.
		noOfLoot=PlayerPrefs.GetInt("TreasureCollected");
		lootNoTxt.text=noOfLoot+string.Empty;
		strokLootNoTxt.text=lootNoTxt.text;
	}
	private void ClaimLoot()
	{
		if(noOfLoot>0)
		{
			noOfLoot--;
			PlayerPrefs.SetInt("TreasureCollected",PlayerPrefs.GetInt("TreasureCollected")-1);
			// Re-reading overwrites the in-memory decrement, keeping the field and PlayerPrefs in
			// step.
			noOfLoot=PlayerPrefs.GetInt("TreasureCollected");
			Debug.Log("Loot Start Now");
            StartCoroutine(StartCoinAndGemAnimation());
			SetLoot();
		}
		else
		{
			CheckLootToLoadLevelSelection();
		}
	}

    IEnumerator StartCoinAndGemAnimation()
    {
        for (int i = 0; i < noOfCoinsToLoad; i++) 
        {
            GameObject coinObj=   Instantiate(CoinsAnimationPref);
            coinObj.transform.parent=transform.FindChild("Panel").gameObject.transform;
            coinObj.transform.localPosition=Vector3.zero;
            coinObj.transform.localScale=new Vector3(1f,1f,1f);

            Destroy(coinObj ,1f);

            yield return  new WaitForSeconds(timeBetweenLoadCoins);
            // Coins grow by the loop index: with 5 steps this adds 0+1+2+3+4 = 10 coins and 5
            // gems.
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+i);
            PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems")+1);
            FindObjectOfType<LevelComplete>().UpdateCoinsAndGems();
        }
        yield return new WaitForSeconds(timeBetweenLoadCoins*noOfCoinsToLoad);
        CheckLootToLoadLevelSelection();
    }
	void CheckLootToLoadLevelSelection()
	{
		noOfLoot=PlayerPrefs.GetInt("TreasureCollected");
        Debug.Log("TraingLevelis"+PlayerPrefs.GetInt("TrainingLevel"));
		if(noOfLoot<=0 && PlayerPrefs.GetInt("TrainingLevel")<=0)
		{
			SceneManager.LoadScene("LevelSelection");
		}

        // With no loot left, a TrainingLevel of 1 or more is reset to 0 and the strength panel
        // opens instead of a scene change.
        if(noOfLoot<=0 && PlayerPrefs.GetInt("TrainingLevel")>=1)
        { 
            PlayerPrefs.SetInt("TrainingLevel",0);
            OpenStrengthIncreasePanel();
		}
	}
	private void OpenStrengthIncreasePanel()
	{
		transform.GetComponentInChildren<JUIAnimation>().StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
		strengthPanel.GetComponentInChildren<JUIAnimation>().StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
	}
}
