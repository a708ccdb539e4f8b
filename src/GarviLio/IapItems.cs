/*
 * In-app purchase items; None has value zero, the default of a fresh field.
 */
namespace GarviLio
{
	public enum IapItems
	{
		None,
		RemoveAds,
		VIP
	}
}
