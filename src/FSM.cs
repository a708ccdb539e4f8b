using System;

/// <summary>
/// The level's state machine: Next moves the level on to its next phase.
/// </summary>
[Serializable]
public class FSM
{
	public void Next()
	{
	}
}
