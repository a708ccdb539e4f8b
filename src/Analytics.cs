using UnityEngine;

/// <summary>
/// No analytics service here: each event is logged as "[analytics] name".
/// </summary>
public class Analytics
{
	public static Analytics instance { get; } = new Analytics();

	public void LogEvent(string eventName)
	{
		Debug.Log("[analytics] " + eventName);
	}
}
