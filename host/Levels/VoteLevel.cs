using UnityEngine;

namespace Host
{
	public static class VoteLevel
	{
		public static GameObject Build(Transform parent) => GameScene.Root("Vote", parent);
	}
}
