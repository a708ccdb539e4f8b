/// <summary>
/// SmIn is a screen effect on the light's change; nothing is drawn here, so it does nothing.
/// </summary>
public static class MUST_MyExtentions
{
	public static void SmIn(float amount, float inTime, float outTime)
	{
	}
}
