/// <summary>
/// The marble stage's header, path and carrot-bar HUD; this game's scene has none of them, so the calls change nothing.
/// </summary>
public class UIHandler
{
	public static UIHandler Instance { get; } = new UIHandler();

	public void UpdateHeaderText(string text)
	{
	}

	public void ShowPath()
	{
	}

	public void HidePath()
	{
	}

	public void HideCarrotBar()
	{
	}
}
