/*
 * Makes this GUITexture a button that runs the JAdColony action named by the action field: Load
 * configures the plugin, Show plays a video, Hide plays a rewarded video, and any other value does
 * nothing.
 */
using UnityEngine;
public class JAdColonyLSH : MonoBehaviour
{
	private JAdColony jAdColony;

	public string action;
	// Use this for initialization
	void Start ()
	{
		if (FindObjectOfType<JAdColony> ()) {
			jAdColony = FindObjectOfType<JAdColony> ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GetComponent<GUITexture> ().GetScreenRect ().Contains (Input.mousePosition)) {
			if (Input.GetMouseButtonDown (0)) {
				if (jAdColony) {
					HandleAdColonyAd ();
				}
			}
		}
	}

	 void HandleAdColonyAd ()
	{
		switch (action) {
		case "Load" : 
				jAdColony.LoadAd ();		
			break;
		case "Show" :
				jAdColony.ShowAd ();
			break;

		case "Hide" : 
				jAdColony.ShowAdV ();
			break;
		}
	}
}
