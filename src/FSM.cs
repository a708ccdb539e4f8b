using System;

/// <summary>
/// The level's state machine: Next moves the level on to its next phase. The cookie level has
/// two after its trace (cookie cracked, level ended); the last one wins the level.
/// </summary>
[Serializable]
public class FSM
{
	public int phases = 2;
	private int phase;

	public void Next()
	{
		if (++phase < phases)
			return;
		phase = 0;
		LevelManager.Instance.LevelSuccess();
	}
}
