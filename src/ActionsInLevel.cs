using UnityEngine;

public class ActionsInLevel
{
	public static ActionsInLevel Instance { get; } = new ActionsInLevel();

	public void ResetPlayer(Transform startPos)
	{
	}
}
