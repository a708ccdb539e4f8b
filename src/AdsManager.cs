using System;
using UnityEngine;

/// <summary>
/// No ad network here: an interstitial is only logged, and the callback runs at once.
/// </summary>
public class AdsManager
{
	public static AdsManager Instance { get; } = new AdsManager();

	public void ShowFullAdsWithDelay(float _delay, Action _onComplete)
	{
		Debug.Log("[ads] interstitial shown");
		AppsFlyerManager.instance.SendAdEvent(AppsFlyerManager.AdsEvents.Interstitial_Show);
		FacebookManager.instance.SendAdEvent("Interstitial");
		_onComplete?.Invoke();
	}

	public float intertistialAdLowerLimit;
}
