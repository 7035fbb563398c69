/*
 * Menu music object. It removes itself when Music is OFF, starts at the main camera, persists
 * across scene loads, and destroys itself when a loaded scene has a GameManager.
 */
using UnityEngine;

public class MenuBgSound : MonoBehaviour {

	void Awake () 
	{
		if(PlayerPrefs.GetString("Music")=="OFF")
		{
			Destroy(gameObject);
		}
		
		if(GameObject.FindWithTag("MainCamera"))
		{
			transform.position=GameObject.FindWithTag("MainCamera").transform.position;
		}
	}
	
	void Start () {
		DontDestroyOnLoad(gameObject);	
	} 
	
	void OnLevelWasLoaded(int level)
	{
		if(FindObjectOfType<GameManager>())
		{
			Destroy(gameObject);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
