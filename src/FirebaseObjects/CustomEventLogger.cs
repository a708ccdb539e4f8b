using UnityEngine;

namespace FirebaseObjects
{
	/// <summary>
	/// No analytics service here: each event is logged as "[analytics] name value".
	/// </summary>
	public static class CustomEventLogger
	{
		public static void LogCustomEvent(CustomFirebaseEvent customEvent)
		{
			Debug.Log(("[analytics] " + customEvent.eventName + " " + customEvent.eventValue).TrimEnd());
		}
	}
}
