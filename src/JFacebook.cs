using UnityEngine;

/// <summary>
/// Facebook: sign-in, posts and app requests. The sign-in result goes to the ConnectWithFriends
/// prompt.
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
