/*
 * Opens the game-services leaderboard when the left button is pressed over this object's
 * GUITexture, checking every frame; clicks are ignored if no JGameServices was found at start.
 */
using UnityEngine;

public class GoogleLead : MonoBehaviour
{
	private JGameServices jgameServices;
	// Use this for initialization
	void Start ()
	{
		jgameServices = FindObjectOfType<JGameServices> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (jgameServices) {
			ButtonClick ();
		}
	}

	void ButtonClick ()
	{
		if (GetComponent<GUITexture> ().GetScreenRect ().Contains (Input.mousePosition)) {
			if (Input.GetMouseButtonDown (0)) {
				ShowLeaderBoardUI ();
			}
		}
	}

	void ShowLeaderBoardUI ()
	{
		jgameServices.showLeaderBoard ();
	}
}
