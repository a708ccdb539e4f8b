using UnityEngine;

namespace Host
{
	public static class MarblesLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("Marbles", parent);
	}
}
