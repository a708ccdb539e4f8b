// Stand-in for the AppsFlyer Unity SDK: an analytics stand-in that logs what it is asked and sends nothing.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AppsFlyerSDK
{
	public static class AppsFlyer
	{
		public static void initSDK(string devKey, string appID, MonoBehaviour gameObject = null) => Debug.Log("[appsflyer] init");
		public static void startSDK() => Debug.Log("[appsflyer] start");

		public static void sendEvent(string eventName, Dictionary<string, string> eventValues) =>
			Debug.Log("[appsflyer] " + eventName + " {" + string.Join(", ", (eventValues ?? new Dictionary<string, string>()).Select(kv => kv.Key + "=" + kv.Value)) + "}");
	}
}
