using UnityEngine;

namespace Host
{
	public static class GlassBridgeLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("GlassBridge", parent);
	}
}
