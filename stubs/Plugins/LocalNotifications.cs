// Stand-in for the device's local notifications under JNotificationNative: nothing is shown; the
// scheduled reminders are kept.
using System.Collections.Generic;

public static class LocalNotifications
{
	public static List<string> scheduled = new List<string>();

	public static void Schedule(string title, string message, int seconds) { scheduled.Add(title + ": " + message + " in " + seconds + "s"); }
}
