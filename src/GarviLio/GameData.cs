using System;

namespace GarviLio
{
	public class GameData : MonoSingleton<GameData>
	{
		public GameData.AdsSettings ADSSettings = new GameData.AdsSettings();

		[Serializable]
		public class AdsSettings
		{
			public int AdsStartsFrom;

			public float AdsTime;

			public int AdsLevelStep;
		}
	}
}
