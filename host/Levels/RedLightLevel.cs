/*
 * Builds the red light level. It has a finish trigger at z 80, a kinematic player box and three
 * bots with their run data. The input, bot, light, level, character and camera-follower components
 * are created first and then linked through With, because each refers to several of the others.
 */
using UnityEngine;

namespace Host
{
	/// <summary>Level 1: the player runs up the z axis to the finish line, the bots beside it; the doll stands beyond the line.</summary>
	public static class RedLightLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("RedLight", parent);
			var t = root.transform;
			var ui = Kit.UI("RedLightUI", t, false);
			var finish = Kit.Box("RedLightFinish", t, new Vector3(0f, 0f, 80f), new Vector3(30f, 2f, 1f), true);
			// The finish is a trigger tagged Finish.
			finish.tag = "Finish";
			var player = Kit.Box("RedLightPlayer", t, Vector3.zero, new Vector3(1f, 2f, 1f));
			player.Add<Rigidbody>(("isKinematic", true));
			player.Add<Animator>();
			var input = Kit.Obj("RedLightInput", t).Add<RedLightInputManager>(("info", Kit.Text("RedLightInfo", ui.transform, "Hold to run on green")),
				("mainCharCont", player.Add<RedLightMainCharController>()), ("SuccessTr", finish.transform), ("Distance", new Vector3(0f, 6f, -8f)), ("Doll", player.transform));
			var bots = Kit.Obj("RedLightBots", t).Add<RedLightGreenLigthBotController>(("InputManager", input));
			var botData = new RedLightGreenLigthBotController.BotData[3];
			var botObjects = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				// Bot x positions are -3, 3 and 6. Each bot runs 90 units ahead, at speeds 1.2,
				// 1.5 and 1.8.
				var start = new Vector3(i == 0 ? -3f : 3f * i, 0f, 0f);
				botObjects[i] = Kit.Obj("RedLightBot" + (i + 1), t, start).transform;
				botObjects[i].gameObject.Add<Animator>();
				botData[i] = new RedLightGreenLigthBotController.BotData { firstPos = start, movePos = start + new Vector3(0f, 0f, 90f), speed = 1.2f + 0.3f * i };
			}
			bots.With(("bots", botObjects), ("botsData", botData));
			var level = root.Add<RedLightLevelController>();
			var light = Kit.Obj("RedLightLight", t).Add<RLGNLightController>(("inputManager", input), ("botController", bots), ("levelController", level),
				("timerText", Kit.Text("RedLightTimer", ui.transform)), ("doll", Kit.Obj("RedLightDoll", t, new Vector3(0f, 0f, 90f)).transform),
				("light", Kit.Image("RedLightLamp", ui.transform)));
			input.With(("lightController", light), ("botController", bots));
			// Fetches the RedLightMainCharController that was added inline when the input manager
			// was built.
			player.GetComponent<RedLightMainCharController>().With(("speed", 3f), ("firstPos", Vector3.zero), ("levelController", level),
				("confetti", Kit.Obj("RedLightConfetti", player.transform).AddComponent<ParticleSystem>()));
			// The camera starts at the player's origin plus (0, 6, -8), the same offset given as
			// Distance. firstPos is read from its world position.
			var camera = Kit.Camera("RedLightCamera", t, new Vector3(0f, 6f, -8f), new Vector3(20f, 0f, 0f));
			level.With(("InputManager", input), ("mainCharController", player), ("lightController", light), ("botController", bots),
				("cameraFollower", camera.gameObject.Add<RLGNCameraFollower>(("target", player.transform), ("firstPos", camera.transform.position), ("InputManager", input))), ("ui", ui));
			return root;
		}
	}
}
