using UnityEngine;

namespace Host
{
	public static class CookieLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("Cookie", parent);
	}
}
