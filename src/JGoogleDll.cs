/*
 * Forwards AdMob interstitial and top-centre banner requests; SetUp must come before Load, and
 * each show starts loading the next interstitial.
 */
using UnityEngine;

/// <summary>
/// AdMob interstitial and the top-centre banner, for JAdController.
/// </summary>
public class JGoogleDll : MonoBehaviour
{
	public void StartInterstitialAd ()
	{
		AdMob.SetUpInterstitial ();
	}

	public void LoadInterstitialAd ()
	{
		AdMob.LoadInterstitial ();
	}

	public void ShowInterstitialAd ()
	{
		AdMob.ShowInterstitial ();
		// Loading straight after the show readies the next interstitial for the following call.
		AdMob.LoadInterstitial ();
	}

	public void CreateBannerUpperCneter ()
	{
		AdMob.CreateBanner (GADBannerSize.SMART_BANNER, "TopCenter");
	}

	public void B1Show ()
	{
		AdMob.ShowBanner ();
	}

	public void B1Hide ()
	{
		AdMob.HideBanner ();
	}
}
