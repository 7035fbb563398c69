using UnityEngine;

/// <summary>
/// Google Play games: sign-in, leaderboard, achievements. The sign-in result goes to the
/// ConnectWithGoogle prompt and the GoogleAvatar.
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
		TellAvatar ();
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

	// The player's picture when connected, else the scene's own texture.
	void TellAvatar ()
	{
		if (FindObjectOfType<GoogleAvatar> ()) {
			FindObjectOfType<GoogleAvatar> ().SetAvatar (GooglePlayGames.connected ? 1 : 0, GooglePlayGames.playerPicture);
		}
	}

	// This object outlives the scenes, so an avatar in a newly loaded scene is set here.
	void OnLevelWasLoaded (int level)
	{
		if (GooglePlayGames.connected) {
			TellAvatar ();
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
