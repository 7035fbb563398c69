// Stand-in for the AdMob ad service under JGoogleDll: no ads are fetched or drawn. It keeps what it
// was asked: an interstitial set up, loaded and shown (only once loaded), and one banner.
public static class AdMob
{
	public static bool interstitialSetUp, interstitialLoaded;
	public static int interstitialsShown;

	public static bool bannerCreated, bannerVisible;
	public static GADBannerSize bannerSize;
	public static string bannerPlace;

	public static void SetUpInterstitial() { interstitialSetUp = true; }

	public static void LoadInterstitial() { interstitialLoaded = interstitialSetUp; }

	public static void ShowInterstitial()
	{
		if (interstitialLoaded) {
			interstitialsShown++;
			interstitialLoaded = false;
		}
	}

	public static void CreateBanner(GADBannerSize size, string place)
	{
		bannerCreated = true;
		bannerSize = size;
		bannerPlace = place;
	}

	public static void ShowBanner() { bannerVisible = bannerCreated; }

	public static void HideBanner() { bannerVisible = false; }
}
