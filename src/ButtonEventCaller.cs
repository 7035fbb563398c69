/*
 * Handles menu buttons for sharing, retry and home. Retry and Home set the audio volume and time
 * scale back to 1 and hide the ad banner before loading a scene, so a muted or paused game resumes
 * normally.
 */
using UnityEngine;

public class ButtonEventCaller : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	void ShareForAchivement () {
			
		// With a LevelComplete present, the achievement text is sent; otherwise a screenshot is
		// posted.
		if(FindObjectOfType<LevelComplete>()){
			if (FindObjectOfType<JFacebook>()) {
				FindObjectOfType<JFacebook>().GiveRequestForMiddle(FindObjectOfType<LevelComplete>().GetAchivementText());
			}
		}else {
			if (FindObjectOfType<JFacebook>()) {
				FindObjectOfType<JFacebook>().PostScreenShot();
			}
			
		}
	}
	
	void RetryLevel() {
		
		AudioListener.volume = 1f;
		Time.timeScale = 1;
		HideBanner();
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		
	}
	
	void Home() {
		
		AudioListener.volume = 1f;
		Time.timeScale = 1;
		HideBanner();	
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
		
	}
	
	void HideBanner () {
		
		if (FindObjectOfType<JAdController>()) {
			FindObjectOfType<JAdController>().HideBanner();	
		}
		
	}
	
	void Sound() {
	}
	
	void Music() {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
