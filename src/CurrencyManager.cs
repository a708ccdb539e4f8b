/// <summary>
/// The money is LevelData.playerCoinCount; an unset or unreadable count reads as 0.
/// </summary>
public class CurrencyManager
{
	public static CurrencyManager Instance { get; } = new CurrencyManager();

	public int GetPlayerMoney()
	{
		int money;
		int.TryParse(LevelData.playerCoinCount, out money);
		return money;
	}

	public void SetMoneyCountOnLevelSuccess()
	{
	}
}
