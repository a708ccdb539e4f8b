using UnityEngine;

public static class MusicManager
{
	private static AudioSource source;

	/// <summary>
	/// Plays the clip at Resources/path on one source, made when first needed.
	/// </summary>
	public static void PlaySoundFromResources(string path, float volume, bool loop)
	{
		if (MusicManager.source == null)
		{
			MusicManager.source = new GameObject("MusicManager").AddComponent<AudioSource>();
		}
		MusicManager.source.clip = Resources.Load<AudioClip>(path);
		MusicManager.source.volume = volume;
		MusicManager.source.loop = loop;
		MusicManager.source.Play();
	}
}
