using UnityEngine;

namespace Host
{
	public static class VanLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("Van", parent);
	}
}
