using UnityEngine;

namespace Host
{
	public static class MisketLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("Misket", parent);
	}
}
