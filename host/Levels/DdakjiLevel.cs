/*
 * Builds the ddakji level. Its camera is registered with a CameraController on the shared managers
 * object, and it sets out the two pogs, the player, the slapper, the crosshair and the ring.
 * DdakjiGameplay gets the crosshair and ring settings, and DdakjiLevelController gets the gameplay
 * and the characters. The two are then linked both ways. DdakjiReset, on the root, receives the
 * objects to restore along with both controllers.
 */
using UnityEngine;

namespace Host
{
	/// <summary>Level 7: Space stops the crosshair on Z, then on X, then the spinning ring; three hits win the slap.</summary>
	public static class DdakjiLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("Ddakji", parent);
			var r = root.transform;
			var cam = Kit.Camera("DdakjiCamera", r, new Vector3(0f, 3f, -4f), new Vector3(35f, 0f, 0f)).gameObject;
			cam.AddComponent<Animator>();
			// Added to the shared managers object, not to this level's root.
			GameScene.Managers.Add<CameraController>(("maincam", cam));

			var attack = Kit.Obj("AttackDdakji", r, new Vector3(0f, 0.3f, 0f));
			var defend = Kit.Obj("DefendDdakji", r);
			var player = Kit.Obj("DdakjiPlayer", r, new Vector3(0f, 0f, -1.5f));
			var slapper = Kit.Obj("Slapper", r, new Vector3(3f, 0f, -1.5f));
			var playerHand = Kit.Obj("PlayerHand", player.transform);
			var slapperHand = Kit.Obj("SlapperHand", slapper.transform);
			var crosshair = Kit.Obj("Crosshair", r, new Vector3(0f, 0.1f, 0f));
			var ring = Kit.Obj("Ring", r, new Vector3(0f, 1f, 1f), new Vector3(0f, 180f, 0f));
			// A mark on the ring's rim, so `show RingMark` tells where the ring has turned.
			Kit.Obj("RingMark", ring.transform, new Vector3(0f, 1f, 0f));
			var tutorial = Kit.UI("DdakjiTutorial", r);

			var gameplayObject = Kit.Obj("DdakjiGameplay", r);
			// Each settings block carries the object it moves: the crosshair object for the
			// crosshair, the ring for the circular motion.
			var gameplay = gameplayObject.Add<DdakjiGameplay>(("tutorial", tutorial),
				("crosshair", new DdakjiGameplay.CrosshairSettings { zAxisPos = -0.1f, xAxisPos = 0.1f, travelDuration = 1f, waitDuration = 0.3f, obj = crosshair }),
				("circular", new DdakjiGameplay.CircularSettings { rotateSpeed = 60f, obj = ring }));
			var controller = Kit.Obj("DdakjiController", r).Add<DdakjiLevelController>(("gamePlay", gameplay),
				("playerAnimator", player.AddComponent<Animator>()), ("slapperAnimator", slapper.AddComponent<Animator>()), ("playerHand", playerHand),
				("attackDdakji", attack), ("defenceDdakji", defend), ("smashParticle", Kit.Obj("SmashParticle", r).AddComponent<ParticleSystem>()),
				("confettiParticle", Kit.Obj("DdakjiConfetti", r).AddComponent<ParticleSystem>()), ("card", Kit.UI("DdakjiCard", r, false)),
				("times", new DdakjiLevelController.WaitingTimes { pogLeave = 0.5f, victory = 0.5f, returnIdle = 0.5f, camFocus = 0.5f, attackerBounce = 0.5f,
					backToIdlePos = 0.5f, giveCard = 0.5f, camSuccess = 0.5f, waitForSlapWalk = 0.5f, waitForSlap = 0.5f, waitForSlapParticle = 0.5f, fail = 0.5f }),
				("moveForSlapTime", 1f), ("moveForSlapSpeed", 2f));
			// Set afterwards because the gameplay component exists before the controller, giving a
			// two-way link.
			gameplay.controller = controller;

			// The hands are passed as plain objects; the other entries are wrapped by Snap.
			root.Add<DdakjiReset>(("attackPog", Snap(attack)), ("defendPog", Snap(defend)), ("player", Snap(player)), ("slapper", Snap(slapper)),
				("crosshair", Snap(crosshair)), ("circular", Snap(ring)), ("cam", Snap(cam)), ("playerHand", playerHand), ("slapperHand", slapperHand),
				("gameplay", gameplay), ("levelController", controller));
			return root;
		}

		/// <summary>
		/// Fills only the obj field of each entry; every other field keeps its default.
		/// </summary>
		private static DdakjiReset.GameObjectTransforms Snap(GameObject obj) => new DdakjiReset.GameObjectTransforms { obj = obj };
	}
}
