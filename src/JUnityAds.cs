using UnityEngine;

/// <summary>
/// Rewarded video. The reward itself is JAdColony's GiveSomeReward on this same object, so the
/// stores are paid by one rule.
/// </summary>
public class JUnityAds : MonoBehaviour
{
	public void GiveRewards ()
	{
		UnityAdsService.ShowRewardedVideo (VideoResult);
	}

	void VideoResult (bool finished)
	{
		if (finished) {
			SendMessage ("GiveSomeReward");
		}
	}
}
