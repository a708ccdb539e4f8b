public class RemoteConfigController
{
	public static RemoteConfigController Instance { get; } = new RemoteConfigController();

	/// <summary>
	/// There is no remote config here, so the values in the game stay as they are.
	/// </summary>
	public void LoadSync()
	{
	}
}
