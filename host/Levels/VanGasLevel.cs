using UnityEngine;

namespace Host
{
	public static class VanGasLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("VanGas", parent);
	}
}
