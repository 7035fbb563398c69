// Stand-in for the Google Play games service under JGameServices: no sign-in service is reached.
// Connecting succeeds unless a test sets failConnect, and then hands a blank placeholder picture of
// the player; the rest keeps what it was asked.
using System.Collections.Generic;
using UnityEngine;

public static class GooglePlayGames
{
	public delegate void ConnectResult(bool success);

	public static bool failConnect;
	public static bool connected;
	public static Texture2D playerPicture;
	public static string screenShown;
	public static Dictionary<string, long> scores = new Dictionary<string, long>();
	public static List<string> achievements = new List<string>();

	public static void Connect(ConnectResult result)
	{
		connected = !failConnect;
		playerPicture = connected ? new Texture2D(96, 96) : null;
		result(connected);
	}

	public static void ShowLeaderBoards() { screenShown = "leaderboards"; }

	public static void ShowAchievements() { screenShown = "achievements"; }

	public static void SubmitScore(string leaderBoardId, long score) { scores[leaderBoardId] = score; }

	public static void UnlockAchievement(string achievementName)
	{
		if (!achievements.Contains(achievementName)) {
			achievements.Add(achievementName);
		}
	}
}
