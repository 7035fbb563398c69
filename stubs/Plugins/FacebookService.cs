// Stand-in for the Facebook service under JFacebook: no sign-in service is reached. Logging in
// succeeds unless a test sets failLogin, and then hands a blank placeholder picture of the player;
// shares, app requests and photos are kept as asked.
using System.Collections.Generic;
using UnityEngine;

public static class FacebookService
{
	public delegate void LoginResult(bool success);

	public static bool failLogin;
	public static bool loggedIn;
	public static Texture2D playerPicture;
	public static List<string> sharedLinks = new List<string>();
	public static List<string> appRequests = new List<string>();
	public static List<Texture2D> photos = new List<Texture2D>();

	public static void LogIn(LoginResult result)
	{
		loggedIn = !failLogin;
		playerPicture = loggedIn ? new Texture2D(96, 96) : null;
		result(loggedIn);
	}

	public static void ShareLink(string link, string title, string description) { sharedLinks.Add(link + " " + title + " " + description); }

	public static void AppRequest(string message) { appRequests.Add(message); }

	public static void PostPhoto(Texture2D photo, string caption) { photos.Add(photo); }
}
