/*
 * Plays the enter or exit animation on every JUIAnimation under this panel. Escape or ExitPanel
 * closes it unless an AmazingPanel or ToostPanel is present. Closing clears
 * LevelSelection.isLoadedLootPanel, so that screen can open a panel again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LootPanel : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Close is refused while either of those panels is present.
	/// </summary>
	public void ExitPanel()
	{
		if(FindObjectOfType<AmazingPanel>() || FindObjectOfType<ToostPanel>())
		{
			return;
		}
		
		{
			int i=0;
			while(i<transform.GetComponentsInChildren<JUIAnimation>().Length)
			{
				transform.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
				i++;
			}
		}
		
		if(FindObjectOfType<LevelSelection>())
		{
			FindObjectOfType<LevelSelection>().isLoadedLootPanel=false;
		}
	} 
	
	public void EnterPanel()
	{
		int i=0;
		
		while(i<transform.GetComponentsInChildren<JUIAnimation>().Length)
		{
			transform.GetComponentsInChildren<JUIAnimation>()[i].StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			i++;
		}
	} 
	
	
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ExitPanel();
		}
	
	}
}
