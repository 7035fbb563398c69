using UnityEngine;

public class FacebookShare : MonoBehaviour
{
	private JFacebook jfacebook;
	// Use this for initialization
	void Start ()
	{
		// The post button does nothing if no JFacebook exists when this starts.
		if (FindObjectOfType<JFacebook> ()) {
			jfacebook = FindObjectOfType<JFacebook> ();
		}
	}
	
	void makeAPost ()
	{
		if (jfacebook) {
			jfacebook.PostMsg ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Fires only when the press begins over this texture's screen rectangle.
		if (GetComponent<GUITexture> ().GetScreenRect ().Contains (Input.mousePosition)) {
			if (Input.GetMouseButtonDown (0)) {
				makeAPost ();
			}
		}
	}
}
