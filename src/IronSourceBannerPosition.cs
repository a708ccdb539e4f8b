/// <summary>
/// TOP starts at 1, so BOTTOM is 2 and a default zero matches neither.
/// </summary>
public enum IronSourceBannerPosition
{
	TOP = 1,
	BOTTOM
}
