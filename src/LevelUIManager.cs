public class LevelUIManager
{
	public static LevelUIManager Instance { get; } = new LevelUIManager();

	public bool isLevelMultiplayer;
}
