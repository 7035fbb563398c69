using UnityEngine;

/// <summary>
/// Sends screen views, keys and events to the analytics service.
/// </summary>
public class JGoogleAnalytics : MonoBehaviour
{
	public void SendView (string screen)
	{
		Analytics.LogScreen (screen);
	}

	public void SetKey (string key, string value)
	{
		Analytics.SetKey (key, value);
	}

	public void SendEvent (string category, string action, string label)
	{
		Analytics.LogEvent (category, action, label);
	}
}
