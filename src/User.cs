public class User
{
	public static User instance { get; } = new User();

	public int NumOfMisketSub;

	/// <summary>
	/// Zero-based, read from LevelData.
	/// </summary>
	public int currentLevel
	{
		get
		{
			return LevelData.currentLevelIndex;
		}
	}
}
