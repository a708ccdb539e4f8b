/// <summary>
/// Three button kinds; NotDefined has value zero, the default of a fresh field.
/// </summary>
public enum ButtonTypes
	{
		NotDefined,
		Previous,
		Next
	}
