using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos through Unity Ads, the first network GameSave.watchVideo asks; a finished view
/// grants the reward of the saved WATCH_VIDEO key, as AdsManager does on close.
/// </summary>
public class UnityAds : MonoBehaviour
{
	public static UnityAds unityAds;

	public string gameId = "1";

	public string placementId = "rewardedVideo";

	void Awake()
	{
		unityAds = this;
		callStart();
	}

	public void callStart()
	{
		if (!Advertisement.isInitialized)
		{
			Advertisement.Initialize(gameId, false);
		}
	}

	public bool adsIsReady()
	{
		return Advertisement.IsReady(placementId);
	}

	public void ShowRewardedAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(placementId, options);
	}

	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			GameSave.rewardWatchVideo();
		}
	}
}
