/// <summary>
/// The level it reports is LevelData.currentLevelIndex (zero-based), so there is one store.
/// </summary>
public class GameplayDataManager
{
	public static GameplayDataManager Instance { get; } = new GameplayDataManager();

	public void SaveToPref()
	{
		LevelData.SaveDatas();
	}

	public GameplayDataManager.Stats AllStats = new GameplayDataManager.Stats();

	public class Stats
	{
		public int level
		{
			get
			{
				return LevelData.currentLevelIndex;
			}
		}
	}
}
