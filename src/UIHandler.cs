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
