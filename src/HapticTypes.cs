/// <summary>
/// Seven haptic feedback kinds; Selection is zero, the default value.
/// </summary>
public enum HapticTypes
	{
		Selection,
		Success,
		Warning,
		Failure,
		LightImpact,
		MediumImpact,
		HeavyImpact
	}
