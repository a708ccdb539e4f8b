public class AdsCaller
{
	public static AdsCaller instance { get; } = new AdsCaller();

	public void RefreshCap(AdsCaller.AdPlacement placement)
	{
	}

	public bool IsAllowedToShowStaticAds;

	public enum AdPlacement
	{
		SceneStatic
	}
}
