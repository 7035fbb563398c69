using UnityEngine;

/// <summary>
/// Google Play games: sign-in, leaderboard, achievements. The sign-in result goes to the
/// ConnectWithGoogle prompt.
/// </summary>
public class JGameServices : MonoBehaviour
{
	public string leaderBoardId = "LevelReached";

	// The answer reaches the prompt after it has switched to "connecting", as the service answers later.
	public void SignIn ()
	{
		GooglePlayGames.Connect (success => Invoke ("TellConnectPrompt", 0f));
	}

	void TellConnectPrompt ()
	{
		ConnectWithGoogle prompt = FindObjectOfType<ConnectWithGoogle> ();
		if (!prompt) {
			return;
		}
		if (GooglePlayGames.connected) {
			prompt.SuccessfullyConnected ();
		} else {
			prompt.ProblemWithConnecting ();
		}
	}

	public bool isAlreadyConnected ()
	{
		return GooglePlayGames.connected;
	}

	public void showLeaderBoard ()
	{
		GooglePlayGames.ShowLeaderBoards ();
	}

	public void showAchievementsUI ()
	{
		GooglePlayGames.ShowAchievements ();
	}

	public void submitScore ()
	{
		GooglePlayGames.SubmitScore (leaderBoardId, PlayerPrefs.GetInt ("Level"));
	}

	// The medal is the one the level-complete screen names.
	public void UnLockAch ()
	{
		if (FindObjectOfType<LevelComplete> ()) {
			GooglePlayGames.UnlockAchievement (FindObjectOfType<LevelComplete> ().GetAchivementText ());
		}
	}
}
