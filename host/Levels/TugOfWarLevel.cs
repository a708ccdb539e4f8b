using UnityEngine;

namespace Host
{
	public static class TugOfWarLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("TugOfWar", parent);
	}
}
