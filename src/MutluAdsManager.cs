using System;
using UnityEngine;

/// <summary>
/// Rewarded-ad facade, made fresh for each request. No ad network here: the ad is logged and
/// plays to the end at once (started, then finished).
/// </summary>
public class MutluAdsManager
{
	public void ShowMediationReworkedAd(string placement, string panel, float amount)
	{
		Debug.Log("[ads] rewarded shown " + placement);
		AppsFlyerManager.instance.SendAdEvent(AppsFlyerManager.AdsEvents.Rewarded_Show);
		FacebookManager.instance.SendAdEvent("Rewarded");
		this.onVideoStarted?.Invoke();
		this.onRewardedAdFinished?.Invoke();
	}

	public Action onRewardedAdFinished;

	public Action onRewardedAdSkipped;

	public Action onVideoStarted;

	public Action onPanelOpened;

	public Action onPanelClosed;

	public Action onVideoInCompletion;

	public Action onInternetNotAvaible;
}
