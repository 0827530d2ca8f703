using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded videos and interstitials. rewadAdsCallPlase tells what a rewarded video pays for
/// once it has been watched: "2xRewads", "Revive", "FreeBars" or "2xRewadSpine".
/// </summary>
public class AdManagerScript : MonoBehaviour
{
	public static AdManagerScript _instace;
	public RewardBasedVideoAd rewardBasedVideo;
	public string rewadAdsCallPlase;

	void Awake()
	{
		_instace = this;
		rewardBasedVideo = RewardBasedVideoAd.Instance;
	}

	// The video is shared by every scene load, so only the enabled manager hears its reward.
	void OnEnable()
	{
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
	}

	void OnDisable()
	{
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
	}

	/// <summary>
	/// Unity Ads is asked first, then the AdMob video, as the callers check them.
	/// </summary>
	public void ShowRewadAds()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo", (isFinished) => {
				if (isFinished)
				{
					GiveRewad();
				}
			});
		}
		else if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
	}

	public void ShowInitAds()
	{
		if (Advertisement.IsReady("video"))
		{
			Advertisement.Show("video", null);
		}
	}

	void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		GiveRewad();
	}

	void GiveRewad()
	{
		Debug.Log("Rewad For : " + rewadAdsCallPlase);
		if (rewadAdsCallPlase == "2xRewads")
		{
			ShopScreenScript._instace.Collect2xFromAds(true);
		}
		else if (rewadAdsCallPlase == "Revive")
		{
			MainScript._instance.CallOnRevive();
			ShopScreenScript._instace.ReviveButton.GetComponent<ReviveScript>().enabled = false;
		}
		else if (rewadAdsCallPlase == "FreeBars")
		{
			MainScript._instance.achivementScript.BrainyAchievement();
			ShopScreenScript._instace.IncressOrDecressBarAndSave(1);
			ShopScreenScript._instace.CheckWatchAdsForBarCount();
			MainScript._instance.PlayAchivementParticle(ShopScreenScript._instace.startUpScreenScript.Table.position);
			AndroidMessage.Create("Smash Down", "Congrats! You have been awarded 1 Cereal Bar");
		}
		else if (rewadAdsCallPlase == "2xRewadSpine")
		{
			ShopScreenScript._instace.startUpScreenScript.SpinScript.Give2xRewad();
		}
		rewadAdsCallPlase = string.Empty;
	}
}
