// Stand-in for the ConsoliAds ad network SDK: shows no ads, only logs what it would show. A rewarded
// video raises its shown event, then its completed event, as if watched to the end.
using ConsoliDLL;
using UnityEngine;

namespace ConsoliDLL
{
	public delegate void AdEvent();
}

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	public static event AdEvent onInterstitialAdShownEvent;
	public static event AdEvent onVideoAdShownEvent;
	public static event AdEvent onRewardedVideoAdShownEvent;
	public static event AdEvent onPopupAdShownEvent;
	public static event AdEvent onRewardedVideoAdCompletedEvent;

	public void ShowBanner(int sceneIndex) { Debug.Log("ConsoliAds: banner " + sceneIndex + " shown"); }

	public void HideBanner() { Debug.Log("ConsoliAds: banner hidden"); }

	public void ShowInterstitial(int sceneIndex)
	{
		Debug.Log("ConsoliAds: interstitial " + sceneIndex + " shown");
		onInterstitialAdShownEvent?.Invoke();
	}

	public void ShowRewardedVideo(int sceneIndex)
	{
		Debug.Log("ConsoliAds: rewarded video " + sceneIndex + " shown");
		onRewardedVideoAdShownEvent?.Invoke();
		onRewardedVideoAdCompletedEvent?.Invoke();
	}
}
