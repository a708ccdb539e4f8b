using MoreMountains.NiceVibrations;
using UnityEngine;

/// <summary>
/// Haptics play only while the setting Example's toggle saves under Key is on (on when unset).
/// </summary>
public static class HapticManager
{
	public const string Key = "Taptic";

	public static bool IsOn
	{
		get
		{
			return PlayerPrefs.GetInt(HapticManager.Key, 1) == 1;
		}
	}

	public static void LightFeedback()
	{
		if (HapticManager.IsOn)
		{
			MMVibrationManager.Haptic(HapticTypes.LightImpact);
		}
	}

	public static void HeavyFeedback()
	{
		if (HapticManager.IsOn)
		{
			MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
		}
	}
}
