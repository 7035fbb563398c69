using UnityEngine;

/// <summary>
/// Facebook: sign-in, posts and app requests. The sign-in result goes to the ConnectWithFriends
/// prompt and the FacebookAvatar.
/// </summary>
public class JFacebook : MonoBehaviour
{
	public string gameLink = "market://details?id=com.studio.game";

	// The answer reaches the prompt after it has switched to "connecting", as the service answers later.
	public void SignIn ()
	{
		FacebookService.LogIn (success => Invoke ("TellConnectPrompt", 0f));
	}

	void TellConnectPrompt ()
	{
		TellAvatar ();
		ConnectWithFriends prompt = FindObjectOfType<ConnectWithFriends> ();
		if (!prompt) {
			return;
		}
		if (FacebookService.loggedIn) {
			prompt.SuccessfullyConnected ();
		} else {
			prompt.ProblemWithConnecting ();
		}
	}

	// The player's picture when logged in, else the scene's own texture.
	void TellAvatar ()
	{
		if (FindObjectOfType<FacebookAvatar> ()) {
			FindObjectOfType<FacebookAvatar> ().SetAvatar (FacebookService.loggedIn ? 1 : 0, FacebookService.playerPicture);
		}
	}

	// This object outlives the scenes, so an avatar in a newly loaded scene is set here.
	void OnLevelWasLoaded (int level)
	{
		if (FacebookService.loggedIn) {
			TellAvatar ();
		}
	}

	public bool isAlreadyConnected ()
	{
		return FacebookService.loggedIn;
	}

	public void PostMsg ()
	{
		FacebookService.ShareLink (gameLink, "My sword game", "Play with me");
	}

	public void GiveRequestForMiddle (string text)
	{
		FacebookService.AppRequest (text);
	}

	// The screen's picture, at the screen's size.
	public void PostScreenShot ()
	{
		FacebookService.PostPhoto (new Texture2D (Screen.width, Screen.height), "My game");
	}
}
