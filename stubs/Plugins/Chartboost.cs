// Stand-in for the Chartboost ad service under ChartboostExample: an interstitial is cached, and
// shown only once cached.
public static class Chartboost
{
	public static bool cached;
	public static int shown;

	public static void CacheInterstitial() { cached = true; }

	public static void ShowInterstitial()
	{
		if (cached) {
			shown++;
			cached = false;
		}
	}
}
