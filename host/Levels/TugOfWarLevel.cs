/*
 * Builds the tug-of-war level. It makes a canvas with six hidden power-up bubbles, a spawner
 * bounded by two corner markers, two ragdoll characters, two hidden drop animators, two hidden
 * side markers and a rope. A camera gets three movement points, whose events start the bubbles,
 * keep them spawning and fire both drops. The holder is created before the bubbles because each
 * bubble refers to it; it receives the spawner, camera system and drop objects only once they
 * exist. Character, Drop and Point are helpers that each return one configured piece.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

namespace Host
{
	/// <summary>Level 3: the player's side (left, -x) and the enemy's (right, +x) on the rope, the guillotine holder above it; the camera runs its points; power-up bubbles open on the level's canvas.</summary>
	public static class TugOfWarLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("TugOfWar", parent);
			var t = root.transform;
			var ui = Kit.UI("TugUI", t).transform;

			var bubbles = new List<PowerUpBubbles>();
			var bubbleArea = Kit.UI("TugBubbles", ui);
			// Created this early because every bubble below is given it; its other links are set
			// near the end of Build.
			var holder = Kit.Obj("TugHolder", t, new Vector3(0f, 3f, 0f)).AddComponent<HolderController>();
			for (int i = 1; i <= 6; i++)
			{
				// Each bubble starts inactive; the spawner receives all six in one list.
				var b = Kit.UI("TugBubble" + i, bubbleArea.transform, false);
				var good = Kit.UI("TugBubble" + i + "Good", b.transform);
				var bad = Kit.UI("TugBubble" + i + "Bad", b.transform);
				b.AddComponent<Button>();
				// Each bubble gets a good and a bad child, a 3-second death timer, its own win and
				// lose particle systems, and the shared holder.
				bubbles.Add(b.Add<PowerUpBubbles>(("deathTimer", 3f), ("powerUp", good), ("powerDown", bad), ("m_animator", b.AddComponent<Animator>()),
					("rectTransform", b.transform), ("succesC", Kit.Obj("TugBubble" + i + "Win", b.transform).AddComponent<ParticleSystem>()),
					("failC", Kit.Obj("TugBubble" + i + "Lose", b.transform).AddComponent<ParticleSystem>()), ("holderController", holder)));
			}
			// Two corner markers are handed to the spawner as min and max, at local (200, 700) and
			// (880, 1500) inside the bubble area.
			var min = Kit.UI("TugSpawnMin", bubbleArea.transform);
			min.transform.localPosition = new Vector3(200f, 700f, 0f);
			var max = Kit.UI("TugSpawnMax", bubbleArea.transform);
			max.transform.localPosition = new Vector3(880f, 1500f, 0f);
			var spawner = bubbleArea.Add<RandomBubbleSpawner>(("powerUps", bubbles), ("canvas", ui), ("min", min), ("max", max));

			var player = Character("TugPlayer", t, new Vector3(-3f, 1f, 0f));
			var enemy = Character("TugEnemy", t, new Vector3(3f, 1f, 0f));
			// Each drop's clip ends in StartClimb; a point's event plays both, only the one the holder showed is active to play it.
			var myDrop = Drop("TugMyDrop", t, player, enemy, true);
			var enemyDrop = Drop("TugEnemyDrop", t, enemy, player, false);
			var mySide = Kit.Obj("TugMySide", t, new Vector3(-3f, 0f, 0f));
			var enemySide = Kit.Obj("TugEnemySide", t, new Vector3(3f, 0f, 0f));
			// Both side markers start hidden.
			mySide.SetActive(false);
			enemySide.SetActive(false);
			var rope = Kit.Obj("TugRope", t, new Vector3(0f, 1f, 0f));
			rope.Add<StickLineRend>();

			var start = Kit.Obj("TugCameraStart", t, new Vector3(0f, 3f, -14f), new Vector3(10f, 0f, 0f));
			var camera = Kit.Camera("TugCamera", t, start.transform.position, new Vector3(10f, 0f, 0f)).gameObject;
			// The points are listed in play order. The first starts the pops, and the second, the
			// only one with breakMovement set, starts regular spawning. The third fires the Drop
			// trigger on both drop animators.
			var points = new[]
			{
				Point(camera, 1f, 1.5f, 0f, new Vector3(0f, 4f, -10f), new Vector3(15f, 0f, 0f), false, spawner.StartPops),
				Point(camera, 0f, 1f, 2f, new Vector3(0f, 3.5f, -8f), new Vector3(15f, 0f, 0f), true, spawner.PlayOnRegularIntervals),
				Point(camera, 0.3f, 1.5f, 0f, new Vector3(0f, 7f, -12f), new Vector3(25f, 0f, 0f), false,
					() => myDrop.SetTrigger("Drop"), () => enemyDrop.SetTrigger("Drop")),
			};
			var cams = camera.Add<CamMovementSystem>(("camMovementPoints", points), ("startTransform", start.transform));

			// movePoint is the holder's own position at build time, (0, 3, 0).
			holder.With(("movePoint", holder.transform.position), ("spawner", spawner), ("camMovementSystem", cams),
				("dropEnemy", enemyDrop.gameObject), ("enemySide", enemySide), ("dropmy", myDrop.gameObject), ("myside", mySide),
				("gyotinAnimator", Kit.Obj("TugGuillotine", holder.transform).AddComponent<Animator>()));

			var tutorial = Kit.Text("TugTutorial", ui, "Tap the green bubbles").gameObject;
			tutorial.SetActive(false);
			// The controller gets the level's main pieces as levelItems, plus the hidden tutorial
			// text.
			root.Add<TugOfWar_GameController>(("levelItems", new[] { camera, holder.gameObject, bubbleArea, player, enemy, myDrop.gameObject, enemyDrop.gameObject, rope }),
				("tutorial", tutorial));
			return root;
		}

		/// <summary>A ragdoll character: a body with a collider (the tap target), the hips its rigidbody.</summary>
		private static GameObject Character(string name, Transform parent, Vector3 position)
		{
			var body = Kit.Box(name, parent, position, new Vector3(1f, 2f, 1f));
			// The rigidbody sits on a hips child and is listed both as the only ragdoll body and
			// as hips.
			var hips = Kit.Obj(name + "Hips", body.transform).AddComponent<Rigidbody>();
			body.Add<CharController>(("rigidbodies", new[] { hips }), ("m_animator", body.AddComponent<Animator>()), ("hips", hips));
			return body;
		}

		/// <summary>
		/// Builds a hidden object whose component lists the winner first and the loser second. It
		/// returns its animator so a camera point can trigger the Drop clip.
		/// </summary>
		private static Animator Drop(string name, Transform parent, GameObject winner, GameObject loser, bool enemyFalls)
		{
			var go = Kit.Obj(name, parent);
			go.Add<DropEnemeySideC>(("charControllers", new[] { winner, loser }), ("enemyFalls", enemyFalls));
			var animator = go.AddComponent<Animator>();
			animator.AddClip("Drop", 1.5f, "StartClimb");
			go.SetActive(false);
			return animator;
		}

		/// <summary>
		/// Every call is added as a listener of one new UnityEvent. Every point rotates and eases
		/// InOutSine, and hold becomes breakMovement.
		/// </summary>
		private static CamMovementPoint Point(GameObject camera, float before, float time, float after, Vector3 position, Vector3 euler, bool hold, params UnityAction[] calls)
		{
			var eventS = new UnityEvent();
			foreach (var c in calls) eventS.AddListener(c);
			return camera.Add<CamMovementPoint>(("delayBefore", before), ("animationTime", time), ("delayAfter", after), ("movementPoint", position),
				("rotationPoint", euler), ("easeType", Ease.InOutSine), ("eventS", eventS), ("isRotating", true), ("breakMovement", hold));
		}
	}
}
