using UnityEngine;

namespace Host
{
	public static class RedLightLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("RedLight", parent);
	}
}
