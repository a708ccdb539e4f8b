/// <summary>
/// Contract for objects that are called when a level is initialised or refreshed.
/// </summary>
public interface LevelItem
{
	void OnLevelInit();

	void OnLevelRefresh();
}
