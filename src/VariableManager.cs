/// <summary>
/// Glass bridge state shared by its scripts.
/// </summary>
public static class VariableManager
{
	/// <summary>
	/// The bridge's colours are not drawn here, so there is nothing to refresh.
	/// </summary>
	public static void RefreshColor()
	{
	}

	public static bool isLevelStarted;

	public static bool isSecondStage;

	public static bool buttonPressed;

	public static bool areButtonActive;

	public static bool isWinSquid;

	public static GameStatus gameStatus;

	public static int curProhressStatus;
}
