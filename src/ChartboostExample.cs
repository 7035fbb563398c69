using UnityEngine;

/// <summary>
/// Chartboost interstitial, for JAdController.
/// </summary>
public class ChartboostExample : MonoBehaviour
{
	public void CacheChartBoost ()
	{
		Chartboost.CacheInterstitial ();
	}

	public void ShowChartBoost ()
	{
		Chartboost.ShowInterstitial ();
		Chartboost.CacheInterstitial ();
	}
}
