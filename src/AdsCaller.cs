/// <summary>
/// No ad network here: the static-ad flag and its cap are only kept.
/// </summary>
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
