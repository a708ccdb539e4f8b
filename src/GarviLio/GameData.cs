using System;

namespace GarviLio
{
	public class GameData : MonoSingleton<GameData>
	{
		public GameData.AdsSettings ADSSettings = new GameData.AdsSettings();

		[Serializable]
		public class AdsSettings
		{
			// Defaults until the Inspector sets them: ads from level 2, at least 30 seconds and one
			// level apart.
			public int AdsStartsFrom = 2;

			public float AdsTime = 30f;

			public int AdsLevelStep = 1;
		}
	}
}
