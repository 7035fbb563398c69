// Stand-in for the analytics service under JGoogleAnalytics: nothing is sent; screen views, keys and
// events are kept.
using System.Collections.Generic;

public static class Analytics
{
	public static List<string> views = new List<string>();
	public static Dictionary<string, string> keys = new Dictionary<string, string>();
	public static List<string> events = new List<string>();

	public static void LogScreen(string screen) { views.Add(screen); }

	public static void SetKey(string key, string value) { keys[key] = value; }

	public static void LogEvent(string category, string action, string label) { events.Add(category + "/" + action + "/" + label); }
}
