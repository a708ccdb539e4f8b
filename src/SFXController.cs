public class SFXController
{
	public static SFXController instance { get; } = new SFXController();

	public void Play(string clipName)
	{
	}
}
