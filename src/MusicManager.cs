public static class MusicManager
{
	public static void PlaySoundFromResources(string path, float volume, bool loop)
	{
	}
}
