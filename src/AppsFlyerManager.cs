/*
 * Reports game events to AppsFlyer, each carrying the player's one-based level read from
 * GameplayDataManager. Awake publishes the component through the static instance. Init starts the
 * SDK and stamps the start time that the quit_time event measures from. Every Send method builds
 * its values through LevelValues, and quitting the application sends level_failed and then
 * quit_time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using AppsFlyerSDK;
using UnityEngine;

public class AppsFlyerManager : MonoBehaviour
{
	private void Awake()
	{
		AppsFlyerManager.instance = this;
	}

	public void Init()
	{
		this.gameStartTime = DateTime.UtcNow;
		AppsFlyer.initSDK(this.devKey, null, this);
		AppsFlyer.startSDK();
	}

	private void OnApplicationQuit()
	{
		this.SendLevelFailedEvent();
		this.SendQuitTimeEvent();
	}

	public void SendLevelFailedEvent()
	{
		AppsFlyer.sendEvent("level_failed", this.LevelValues());
	}

	public void SendLevelRESETEvent()
	{
		AppsFlyer.sendEvent("level_reset", this.LevelValues());
	}

	public void SendLevelEvent()
	{
		AppsFlyer.sendEvent("level_complete", this.LevelValues());
	}

	public void SendAdEvent(AppsFlyerManager.AdsEvents token)
	{
		// The event name is the enum member's name, so Interstitial_Show is sent as
		// "Interstitial_Show"; renaming a member renames the event.
		AppsFlyer.sendEvent(token.ToString(), this.LevelValues());
	}

	public void SendQuitTimeEvent()
	{
		Dictionary<string, string> values = this.LevelValues();
		// Seconds since Init, rounded to two places and written with a dot whatever the device
		// locale: 95.456 seconds becomes "95.46".
		values["quit_time"] = Math.Round((DateTime.UtcNow - this.gameStartTime).TotalSeconds, 2).ToString(CultureInfo.InvariantCulture);
		AppsFlyer.sendEvent("quit_time", values);
	}

	public void SendIAPEvent(AppsFlyerManager.IAPEvents token)
	{
		AppsFlyer.sendEvent(token.ToString(), this.LevelValues());
	}

	/// <summary>
	/// The level the player is on, counted from 1 as Facebook's events count it.
	/// </summary>
	private Dictionary<string, string> LevelValues()
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		values["level"] = (GameplayDataManager.Instance.AllStats.level + 1).ToString();
		return values;
	}

	public static AppsFlyerManager instance;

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
