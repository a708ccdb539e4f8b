using System;
using UnityEngine;

public class AppsFlyerManager : MonoBehaviour
{
	private void Awake()
	{
		AppsFlyerManager.instance = this;
	}

	public void Init()
	{
		// Recorded in UTC so the session length does not shift with local time zone changes.
		this.gameStartTime = DateTime.UtcNow;
	}

	private void OnApplicationQuit()
	{
		// Quitting reports the current level as failed before the quit-time event.
		this.SendLevelFailedEvent();
		this.SendQuitTimeEvent();
	}

	public void SendLevelFailedEvent()
	{
	}

	public void SendLevelRESETEvent()
	{
	}

	public void SendLevelEvent()
	{
	}

	public void SendAdEvent(AppsFlyerManager.AdsEvents token)
	{
	}

	public void SendQuitTimeEvent()
	{
	}

	public void SendIAPEvent(AppsFlyerManager.IAPEvents token)
	{
	}

	public static AppsFlyerManager instance;

	/// <summary>
	/// Never assigned in the shown code.
	/// </summary>
	private string devKey;

	private DateTime gameStartTime;

	public enum AdsEvents
	{
		Rewarded_Request,
		Rewarded_Show,
		Rewarded_Completion,
		Interstitial_Request,
		Interstitial_Show,
		Interstitial_Completion
	}

	public enum IAPEvents
	{
		RemoveAds,
		VIPUpgrades
	}
}
