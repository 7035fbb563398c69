/*
 * Displays a lives count kept in PlayerPrefs, and GainSomethingByTime adds one life while the
 * count is below livesLimit. CheckLootStuff redraws the bars or the 4+ text and sends
 * StartNextTime to this GameObject's components while lives differ from 4. It then asks any
 * LevelSelection to refresh its message.
 */
using UnityEngine;
using System.Collections;

public class EnergyPanel : MonoBehaviour {

    //In This Script We Use Energy System
    public GUIText timerText;
    public GUIText plusText;
    public GameObject[] barElement;
    private int currentLives;
    bool canGain;
    public int nextLootTime;
    public int livesLimit = 4;
	// Use this for initialization
	void Start () 
    {
        CheckLootStuff();
	}

    void CheckLootStuff()
    {
        currentLives = PlayerPrefs.GetInt("CurrentLives");
        Debug.Log(currentLives + "Current Lives");
        // The 4+ threshold is the literal 4, not livesLimit; above it no bars are redrawn.
        if (currentLives > 4)
        {
            plusText.text = "4+";           
            timerText.text = string.Empty;
        }
        else
        {       
            plusText.text = string.Empty;
            for (int i = 0; i < barElement.Length; i++)
            {
                barElement[i].SetActive(false);
            }
            // Lights the first currentLives bars, so barElement needs at least four entries; a
            // negative count lights none.
            for (int i = 0; i < currentLives; i++)
            {
                barElement[i].SetActive(true);
            }
            Debug.Log(currentLives + "Current Lives is");
            Debug.Log(PlayerPrefs.GetInt("CurrentLives"));
            switch (currentLives)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    
                    break;
            }
            if(currentLives != 4)
            {
                SendMessage("StartNextTime", SendMessageOptions.DontRequireReceiver);
            }
            
        }
		if(FindObjectOfType<LevelSelection>())
		{
			FindObjectOfType<LevelSelection>().SetMessageLoot();
		}
    }
    void GainSomethingByTime()
    {
        // The guard uses the count cached by the last CheckLootStuff, then rereads the stored
        // value before adding one.
        if (currentLives < livesLimit)
        {

            currentLives = PlayerPrefs.GetInt("CurrentLives");
            currentLives++;
            PlayerPrefs.SetInt("CurrentLives", currentLives);
            currentLives = PlayerPrefs.GetInt("CurrentLives");
            // Example with livesLimit 4: 2 lives becomes 3, still below the limit, so another
            // StartNextTime is requested; 3 becomes 4 and no request is sent here.
            if (currentLives != livesLimit)
            {
                SendMessage("StartNextTime", SendMessageOptions.DontRequireReceiver);
            }
            CheckLootStuff();
        }
        
    }

    IEnumerator CanGain()
    {
        yield return new WaitForSeconds(2f);
        canGain = false;
       
    }

	// Update is called once per frame
	void Update () {
	
	}
}
