using UnityEngine;

namespace Host
{
	public static class DdakjiLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("Ddakji", parent);
	}
}
