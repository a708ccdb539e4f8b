using UnityEngine;

/// <summary>
/// No sound here (the clips are art, not in this project): these calls play nothing.
/// </summary>
public class SoundManager
{
	public static SoundManager Instance { get; } = new SoundManager();

	public void PlaySoundOnce(bool first, bool second)
	{
	}

	public void PlayOneShotWithTransitions(AudioClip clip)
	{
	}

	public AudioClip cheer;

	public AudioClip cry;
}
