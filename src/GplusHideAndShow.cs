/*
 * Turns this GUITexture into a G+ toggle. The first click creates the G+ button through
 * JGplusCaller, and later clicks alternate between showing and hiding it. Every click also reports
 * a screen view and an event to analytics when that component exists.
 */
using UnityEngine;

public class GplusHideAndShow : MonoBehaviour
{
	private JGplusCaller jGplusCaller;
	private JGoogleAnalytics jGoogleAnalytics;
	private bool isFlag;
	// Use this for initialization
	void Start ()
	{
		if (FindObjectOfType<JGplusCaller> ()) {
			jGplusCaller = FindObjectOfType<JGplusCaller> ();
		}
		if (FindObjectOfType<JGoogleAnalytics> ()) {
			jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics> ();
		}
	}
	
	void HideAndShow ()
	{
		// isFlag starts false, so the first toggle after creation shows the buttons, the next
		// hides them, and so on.
		if (isFlag) {
			jGplusCaller.HideButtons ();
			isFlag = false;
		} else {
			jGplusCaller.ShoweButtons ();
			isFlag = true;

		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (GetComponent<GUITexture> ().GetScreenRect ().Contains (Input.mousePosition)) {
			if (Input.GetMouseButtonDown (0)) {

				if (jGplusCaller && !jGplusCaller.IsCreated ()) {
					jGplusCaller.CreateGPlusButton (13, 13);
				} else if (jGplusCaller) {
					HideAndShow ();

				}
				SendDataTypeScreen ();
			}
		}
	}

	void SendDataTypeScreen ()
	{
		if (jGoogleAnalytics) {
			jGoogleAnalytics.SendView ("G+ Sign Page");
			jGoogleAnalytics.SetKey ("SCREEN", "MAIN");
			jGoogleAnalytics.SendEvent ("Page", "Click On G+ Button", "Good Job");
		}
	}
}
