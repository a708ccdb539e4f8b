/*
 * Notice message kinds; Selected is zero, the default of a fresh field.
 */
namespace GarviLio
{
	public enum NotiMessages
	{
		Selected,
		TryAgain,
		Unlocked,
		Restored,
		Purchased,
		NotEnough,
		NotReady,
		AllWasUnlocked,
		NotEnoughKey,
		ItIsFull,
		RescueDogsToUnlock
	}
}
