// Stand-in for the Unity Ads service under JUnityAds: a rewarded video that is watched to the end.
public static class UnityAdsService
{
	public delegate void VideoResult(bool finished);

	public static int videosShown;

	public static void ShowRewardedVideo(VideoResult result)
	{
		videosShown++;
		result(true);
	}
}
