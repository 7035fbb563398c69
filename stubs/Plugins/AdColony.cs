// Stand-in for the AdColony video ad service (plain, no network): configured zones are available,
// a shown video reports that it finished, and a V4VC video reports its reward.
using System.Collections.Generic;

public static class AdColony
{
	public delegate void VideoFinishedDelegate(bool ad_was_shown);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;

	/// <summary>The reward each V4VC video pays, as the service's dashboard would set it.</summary>
	public static string currencyName = "Reward";
	public static int currencyAmount = 1;

	static List<string> zones = new List<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones = new List<string>(zoneIds);
	}

	public static bool IsVideoAvailable(string zoneId) { return zones.Contains(zoneId); }
	public static bool IsV4VCAvailable(string zoneId) { return zones.Contains(zoneId); }

	public static void ShowVideoAd(string zoneId)
	{
		if (OnVideoFinished != null) OnVideoFinished(true);
	}

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		if (OnV4VCResult != null) OnV4VCResult(true, currencyName, currencyAmount);
	}

	public static void OfferV4VC(bool postPopup, string zoneId)
	{
		ShowV4VC(postPopup, zoneId);
	}
}
