/*
 * Lists what an ad is shown for; None has value zero, the default.
 */
namespace GarviLio
{
	public enum AdType
	{
		None,
		SkipLevel,
		VideoGoldX,
		FlyingGoldX,
		Upgrade,
		FillBarKeep,
		SuccessClaimX,
		GetKey,
		VideoSkin,
		UpgradeDog,
		UpgradeIncome,
		Tiger
	}
}
