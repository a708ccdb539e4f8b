/// <summary>
/// Holds a level index, starting at -1, and whether that level's key was collected.
/// </summary>
public class LevelKeyState
{
	public int currentLevelIndex = -1;

	public bool isLevelKeyCollected;
}
