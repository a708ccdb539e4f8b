/// <summary>
/// The money is LevelData.playerCoinCount; an unset or unreadable count reads as 0.
/// </summary>
public class CurrencyManager
{
	public static CurrencyManager Instance { get; } = new CurrencyManager();

	/// <summary>
	/// The gold a won level pays.
	/// </summary>
	public int levelReward = 100;

	public int GetPlayerMoney()
	{
		int money;
		int.TryParse(LevelData.playerCoinCount, out money);
		return money;
	}

	public void SetMoneyCountOnLevelSuccess()
	{
		this.AddMoney(this.levelReward);
	}

	/// <summary>
	/// Adds to the money and saves it.
	/// </summary>
	public void AddMoney(int amount)
	{
		LevelData.playerCoinCount = (this.GetPlayerMoney() + amount).ToString();
		LevelData.SaveDatas();
	}
}
