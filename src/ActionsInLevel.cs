using UnityEngine;

/// <summary>
/// There is no shared player to put back: each level puts its own player back in its OnLevelRefresh.
/// </summary>
public class ActionsInLevel
{
	public static ActionsInLevel Instance { get; } = new ActionsInLevel();

	public void ResetPlayer(Transform startPos)
	{
	}
}
