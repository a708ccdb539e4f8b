/// <summary>
/// No sound here (the clips are art, not in this project): a named effect plays nothing.
/// </summary>
public class SFXController
{
	public static SFXController instance { get; } = new SFXController();

	public void Play(string clipName)
	{
	}
}
