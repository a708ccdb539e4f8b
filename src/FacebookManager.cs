/*
 * Logs game events to Facebook's app events and ties the SDK into the game's pause state. Init
 * starts the SDK when it is not yet initialized. InitCallback then activates the app if the SDK is
 * ready, or calls FB.Init again if it is not; once initialized, a later Init call only activates.
 * Every event is logged with value 1 and a parameter dictionary. The ad, quit and purchase events
 * read the level from GameplayDataManager and add one, while SendLevelEvent uses the number it is
 * given.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookManager : MonoBehaviour
{
	private void Awake()
	{
		FacebookManager.instance = this;
	}

	public void Init()
	{
		if (!FB.IsInitialized)
		{
			FB.Init(this.InitCallback, this.OnHideUnity, null);
			return;
		}
		FB.ActivateApp();
	}

	private void InitCallback()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
			return;
		}
		FB.Init(this.InitCallback, this.OnHideUnity, null);
	}

	private void OnHideUnity(bool isGameShown)
	{
		// The game is paused while Facebook's screens cover it.
		Time.timeScale = isGameShown ? 1f : 0f;
	}

	private void OnApplicationQuit()
	{
		// Quitting sends the quit time: whole seconds of unscaled game time since the game started.
		this.SendQuitTimeEvent(0, (int)Time.unscaledTime);
	}

	public void SendLevelEvent(int level)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary["Level_Number"] = level;
		// The event name carries the number: level 3 logs "Level_3_Completed", so each level is a
		// separate event name.
		FB.LogAppEvent(this.GetLevelName(level) + "_Completed", 1f, dictionary);
	}

	public void SendAdEvent(string adType)
	{
		int value = GameplayDataManager.Instance.AllStats.level + 1;
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary["AdsType"] = adType;
		dictionary["Level_Number"] = value;
		FB.LogAppEvent("Ads Displayed", 1f, dictionary);
	}

	public void SendQuitTimeEvent(int start, int end)
	{
		int level = GameplayDataManager.Instance.AllStats.level + 1;
		// With whole-second inputs the difference is already whole, so start 0 and end 125 give
		// 125.
		float quitTime = (float)Math.Round((double)(end - start), 2);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary["Level_Number"] = level;
		dictionary["Quit_Time"] = quitTime;
		FB.LogAppEvent("Quit_Time", 1f, dictionary);
	}

	public void SendIAPEvent(string productId)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary["Product_Id"] = productId;
		dictionary["Level_Number"] = GameplayDataManager.Instance.AllStats.level + 1;
		FB.LogAppEvent("IAP_Purchased", 1f, dictionary);
	}

	public string GetLevelName(int level)
	{
		return "Level_" + level;
	}

	public static FacebookManager instance;
}
