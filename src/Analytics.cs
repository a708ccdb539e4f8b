using UnityEngine;

public class Analytics
{
	public static Analytics instance { get; } = new Analytics();

	public void LogEvent(string eventName)
	{
		Debug.Log("[analytics] " + eventName);
	}
}
