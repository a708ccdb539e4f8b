using System;
using UnityEngine;
using UnityEngine.UI;

public class Cookie_TimeCounter : MonoBehaviour, LevelItem
{
	[SerializeField] private Text timerText;
	[SerializeField] private CookieCamController cookieCamController;
	[SerializeField] private NeedleDropController needleDropController;
	private float timerSecond;
	private const int constTime = 30;

	/*
	 *  Cookie_TimeCounter SETUP
	 */
	public void OnLevelInit()
	{
		timerSecond = constTime;
	}

	/*
	 *  Cookie_TimeCounter FUNCTION
	 */
	public void OnLevelRefresh()
	{
		timerSecond = constTime;
	}

	private void Update()
	{
		// Counts down every frame while enabled, even outside play.
		timerSecond -= Time.deltaTime;

		// Clamps at zero once the whole seconds reach zero, so the display never goes negative;
		// the frame it reaches zero fails the level.
		if (Mathf.FloorToInt(timerSecond) <= 0)
		{
			if (timerSecond > 0)
				needleDropController.LevelFailed();
			timerSecond = 0;
		}

		TimeSpan ts = TimeSpan.FromSeconds(timerSecond);

		// Uses only the seconds field; with the 30-second start this turns red from 00:05 down.
		if (ts.Seconds <= 5)
		{
			timerText.color = Color.red;
			cookieCamController.redColorVignette.enabled = true;
			cookieCamController.blackVignette.enabled = false;
		}
		else
		{ 
			timerText.color = Color.white;
			cookieCamController.redColorVignette.enabled = false;
			cookieCamController.blackVignette.enabled = true;
		}

		timerText.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
	}

}
