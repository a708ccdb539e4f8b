/*
 * Builds the misket level from six yaws. All six place ground targets, and the first five set the
 * per-round camera positions and angles and the gunner's turns. The gunner's MisketSubInputManager
 * ties together the lives UI, the trajectory line, the camera, the path's parabola points and the
 * marble. The detector and level manager are built after it and linked back to it.
 */
using System.Collections.Generic;
using System.Linq;
using PathCreation;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Level 5: the gunner at the origin turns to each round's ground marble, 8 units away on the ground, one every 20°;
	/// the shot leaves from 3 units up along the gunner's path, pitched down by the drag. A sixth marble is the
	/// target StartPathCallback turns to after the last round.
	/// </summary>
	public static class MisketLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("Misket", parent);
			var t = root.transform;
			var camera = Kit.Camera("MisketCamera", t, Vector3.zero, Vector3.zero);
			camera.gameObject.Add<MMCameraEvents>();
			// The yaws are -40, -20, 0, 20, 40 and 60; Take(5) later leaves out 60.
			var yaws = Enumerable.Range(0, 6).Select(i => -40f + 20f * i).ToArray();
			var targets = yaws.Select((yaw, i) =>
			{
				// The offset is rotated about y, so yaw 0 gives (0, 0.5, 8) and yaw 60 swings it
				// to the right.
				var m = Kit.Obj("MisketTarget" + (i + 1), t, Quaternion.Euler(0f, yaw, 0f) * new Vector3(0f, 0.5f, 8f));
				m.Add<SphereCollider>();
				m.Add<BoxCollider>();
				m.Add<MeshRenderer>();
				m.Add<Misket>();
				return m;
			}).ToArray();
			// A trigger, so the ground reports contacts without blocking bodies.
			Kit.Box("MisketGround", t, new Vector3(0f, -0.5f, 32f), new Vector3(80f, 1f, 60f), true);

			var gunner = Kit.Obj("MisketGunner", t);
			var gun = Kit.Obj("MisketGun", gunner.transform, new Vector3(0f, 3f, 0f)).AddComponent<ParticleSystem>();
			var path = Kit.Obj("MisketPath", gunner.transform, new Vector3(0f, 3f, 0f));
			// A straight path 60 units along the gunner's forward axis, starting 3 units up.
			path.Add<PathCreator>(("points", new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 60f) }));
			var trajectory = Kit.Obj("MisketTrajectory", t);
			trajectory.Add<LineRenderer>();
			var parabola = trajectory.Add<JumpParabolController>();

			var marble = Kit.Obj("MisketMarble", t, new Vector3(0f, 3f, 0f));
			var solo = marble.Add<MisketSolo>(("rb", marble.Add<Rigidbody>(("isKinematic", true))), ("pathCreator", new[] { path }));
			var detector = Kit.Obj("MisketDetector", marble.transform);
			detector.Add<SphereCollider>(("isTrigger", true), ("radius", 0.25f));

			var ui = Kit.UI("MisketUI", t);
			var lives = ui.Add<MisketSubUIManager>(("MarbleLife", Enumerable.Range(1, 5).Select(i => Kit.UI("MisketLife" + i, ui.transform)).ToArray()));
			// Each round's camera sits behind and above the gunner: yaw 0 gives (0, 7, -7), and
			// its rotation uses pitch 35 with the same yaw.
			var input = gunner.Add<MisketSubInputManager>(("_UImanager", lives), ("parabolaController", parabola), ("myCam", camera.gameObject),
				("camPositions", yaws.Take(5).Select(yaw => Quaternion.Euler(0f, yaw, 0f) * new Vector3(0f, 7f, -7f)).ToArray()),
				("camRotations", yaws.Take(5).Select(yaw => new Vector3(35f, yaw, 0f)).ToArray()),
				("parabolEnd", Kit.Obj("MisketParabolaEnd", path.transform, new Vector3(0f, 0f, 9f)).transform),
				("parabolMid", Kit.Obj("MisketParabolaMid", path.transform, new Vector3(0f, 0f, 4f)).transform),
				("allMisket", Enumerable.Repeat(solo, 5).ToArray()), ("gunParticle", gun), ("GunAnimator", gunner.AddComponent<Animator>()),
				("MainAnimator", Kit.Obj("MisketPlayer", t).AddComponent<Animator>()), ("EnemyAnimator", Kit.Obj("MisketEnemy", t).AddComponent<Animator>()),
				("GunGuyRotations", yaws.Take(5).Select(yaw => new Vector3(0f, yaw, 0f)).ToArray()), ("groundMarbles", targets),
				("groundMarblesPos", new List<Vector3>()), ("tutoHand", Kit.UI("MisketTutoHand", ui.transform, false)),
				("signTuto", Kit.UI("MisketSignTuto", ui.transform, false)), ("yMin", 5f), ("yMax", 30f));
			// Both components need the input manager, so they are built after it and set on it
			// afterwards.
			input.With(("misketDetector", detector.Add<MarbleDetector>(("inputManager", input))),
				("levelManager", root.Add<MisketSubLevelManager>(("inputManager", input), ("UIManager", lives), ("parabolaController", parabola))));
			return root;
		}
	}
}
