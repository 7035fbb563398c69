using UnityEngine;

/// <summary>
/// Schedules the local reminder to come back to the game.
/// </summary>
public class JNotificationNative : MonoBehaviour
{
	public int reminderSeconds = 86400;

	public void SetLocalNotification ()
	{
		LocalNotifications.Schedule ("Come back", "Your sword is waiting", reminderSeconds);
	}
}
