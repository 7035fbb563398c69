using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Upgrade screen before a level: shows the balance, and its play button starts the chosen level.
/// </summary>
public class UpgradePage : MonoBehaviour {
	public GUIText coinsTxt;
	public GUIText gemsTxt;

	void Start () {
		UpdateCoinsAndGems();
		if(FindObjectOfType<JAdController>())
		{
			FindObjectOfType<JAdController>().ShowAd("upgradepage");
		}
	}

	public void UpdateCoinsAndGems()
	{
		coinsTxt.text=PlayerPrefs.GetInt("Coins")+"";
		gemsTxt.text=PlayerPrefs.GetInt("Gems")+"";
	}

	// Every level plays in the one GamePlay scene; GameManager sets its target from the stored Level.
	void PlayEvent()
	{
		SceneManager.LoadScene("GamePlay");
	}
}
