using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>The scenes as Unity's build settings would list them: Splash first, then the numbered level scenes, and the Facebook example menus.</summary>
	public static class Scenes
	{
		public static void Build(string name)
		{
			if (name == "Splash") Splash();
			else if (int.TryParse(name, out _)) GameScene.Build();
			else if (!Menus.Build(name)) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		private static void Splash()
		{
			var canvas = Kit.UI("SplashCanvas", null);
			Kit.Obj("Splash").Add<SplashScreenController>(
				("progressBar", Kit.Image("ProgressBar", canvas.transform, 0f)),
				("splashCam", Kit.Camera("SplashCamera", null, new Vector3(0f, 1f, -10f), Vector3.zero).gameObject),
				("progressArka", Kit.UI("ProgressBack", canvas.transform)),
				("logo", Kit.Image("Logo", canvas.transform)));
		}

		/// <summary>Writes the saved progress as a device with level N (1-based) saved would hold it.</summary>
		public static void SaveLevel(int level)
		{
			LevelData.InitDatas();
			LevelData.currentLevelIndex = LevelData.uILevelIndex = level - 1;
			LevelData.SaveDatas();
		}

		public static string State()
		{
			var gm = GameManager.Instance;
			if (gm == null) return "[state] scene=" + Engine.CurrentScene;
			var open = string.Join(",", new[] { "SuccessScreen", "SuccessReward", "FailScreen", "FailReward", "MainHub", "StatsPanel" }.Where(n => GameObject.Find(n) != null));
			return "[state] scene=" + Engine.CurrentScene + " state=" + gm.gameStates + " level=" + gm.currentLevelIndex()
				+ " money=" + (CurrencyManager.Instance != null ? CurrencyManager.Instance.GetPlayerMoney().ToString() : "?") + " screens=" + open;
		}
	}
}
