using UnityEngine;

public class GoogleAvatar : MonoBehaviour
{
	private Texture2D defaultAvatar;
	void Awake ()
	{
		// Captures the texture set in the scene so it can be restored later.
		defaultAvatar = GetComponent<GUITexture> ().texture as Texture2D;
	}
	public void SetAvatar (int val, Texture2D playerAvatar)
	{
		// Only 1 shows the player's picture; any other value restores the texture captured in
		// Awake.
		if (val == 1) {
			GetComponent<GUITexture> ().texture = playerAvatar;	
		} else {
			GetComponent<GUITexture> ().texture = defaultAvatar;
		}
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
