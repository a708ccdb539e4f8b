/// <summary>
/// Display names of the reward token; with no remote config these defaults are what is shown.
/// </summary>
public static class RemoteManager
{
	public static string GetToken
	{
		get
		{
			return "Token";
		}
	}

	public static string GetLehmeToken
	{
		get
		{
			return "Jeton";
		}
	}
}
