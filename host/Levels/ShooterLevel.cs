using UnityEngine;

namespace Host
{
	public static class ShooterLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("Shooter", parent);
	}
}
