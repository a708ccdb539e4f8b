public static class MUST_MyExtentions
{
	public static void SmIn(float amount, float inTime, float outTime)
	{
	}
}
