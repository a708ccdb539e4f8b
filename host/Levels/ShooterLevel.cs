/*
 * Builds the shooter level under parent. It makes a camera, a level controller, a tap prompt, five
 * box bots with per-bot move data, and a light controller, then links them to each other. The
 * mover is made before the bots because each bot's tap component refers to it. The bot and data
 * arrays are given to the mover only after the loop has filled them.
 */
using UnityEngine;

namespace Host
{
	/// <summary>Level 8: five bots walk toward the camera; botN is flagged on red number lightCount + 1 (bot5 never).</summary>
	public static class ShooterLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("Shooter", parent);
			var t = root.transform;
			Kit.Camera("ShooterCamera", t, new Vector3(0f, 3f, 0f), Vector3.zero);
			var level = root.Add<ShooterLevelController>();
			var prompt = Kit.Text("ShooterTapToEliminate", t, "Tap to eliminate");
			var mover = Kit.Obj("ShooterBots", t).Add<ShooterCharMover>(("levelController", level), ("tabTopEleminate", prompt));
			// Light counts, indexed like the bots: the fifth bot gets 3 and the first and fourth
			// get 0.
			int[] lightCounts = { 0, 1, 2, 0, 3 };
			var bots = new Transform[5];
			var data = new ShooterCharMover.CharsData[5];
			for (int i = 0; i < 5; i++)
			{
				// Bots stand 2 apart across x, from -4 (i=0) to 4 (i=4), each 30 ahead on z.
				var start = new Vector3(i * 2f - 4f, 1f, 30f);
				var bot = Kit.Box("ShooterBot" + (i + 1), t, start, new Vector3(1f, 2f, 1f));
				Kit.Obj("ShooterBot" + (i + 1) + "Target", bot.transform).SetActive(false);
				bot.Add<Animator>();
				bot.Add<ShooterMouseDown>(("charMover", mover));
				bots[i] = bot.transform;
				// Each bot's goal is 20 closer on z than its start, so 30 to 10; speed rises by
				// 0.1 per bot, from 1.0 to 1.4.
				data[i] = new ShooterCharMover.CharsData { movePos = start - new Vector3(0f, 0f, 20f), speed = 1f + 0.1f * i, lightCount = lightCounts[i] };
			}
			mover.With(("bots", bots), ("botsData", data));
			var light = Kit.Obj("ShooterLight", t).Add<ShooterController>(("levelController", level), ("charMover", mover),
				("timerText", Kit.Text("ShooterTimer", t)), ("motionDetected", Kit.Text("ShooterMotionDetected", t, "Motion detected")), ("tatTopEliminate", prompt));
			level.With(("charMover", mover), ("shooterController", light));
			return root;
		}
	}
}
