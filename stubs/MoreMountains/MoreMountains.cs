// Stand-in for the MoreMountains Nice Vibrations and Feel (MMFeedbacks) packages: haptics are logged, feedbacks do nothing.
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
	public static class MMVibrationManager
	{
		public static void Haptic(global::HapticTypes type, bool defaultToRegularVibrate = false, bool alsoRumble = false, MonoBehaviour coroutineSupport = null, int controllerID = -1) =>
			Debug.Log("[haptics] " + type);

		public static void Vibrate() => Debug.Log("[haptics] vibrate");
	}
}

namespace MoreMountains.Feedbacks
{
	public class MMFeedbacks : MonoBehaviour
	{
		public void PlayFeedbacks() { }
	}
}
