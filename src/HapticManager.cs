using MoreMountains.NiceVibrations;

public static class HapticManager
{
	public static void LightFeedback()
	{
		MMVibrationManager.Haptic(HapticTypes.LightImpact);
	}

	public static void HeavyFeedback()
	{
		MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
	}
}
