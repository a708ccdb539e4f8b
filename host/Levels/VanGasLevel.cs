/*
 * Builds the van-gas level. It makes a camera with an animator, two hidden tutorials, two gas bars
 * starting at zero fill, and a straight 50-unit path. The gas controller and end-game object are
 * built before the van because its movement component refers to both. The crossing vans come from
 * VanLevel.Traffic, and a trigger box receives them. Last, a resetter gets every piece it needs,
 * with each traffic van wrapped in a transform record.
 */
using PathCreation;
using UnityEngine;

namespace Host
{
	/// <summary>Van gas: two fuel bars and gas particles for the gas stage, then a road along +X with a crossing at x=25 (two vans waiting up it, started by a trigger at x=12).</summary>
	public static class VanGasLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("VanGas", parent);
			var t = root.transform;
			// The camera sits above x=25, over the crossing, looking down at 55 degrees.
			var cam = Kit.Camera("VanGasCamera", t, new Vector3(25f, 40f, -30f), new Vector3(55f, 0f, 0f)).gameObject.AddComponent<Animator>();
			var gasTutorial = Kit.UI("GasTutorial", t, false);
			var driveTutorial = Kit.UI("DriveTutorial", t, false);
			var upper = Kit.Image("GasBarUpper", t, 0f);
			var under = Kit.Image("GasBarUnder", t, 0f);
			var road = Kit.Obj("VanGasRoad", t).Add<PathCreator>(("points", new[] { Vector3.zero, new Vector3(50f, 0f, 0f) }));

			var controller = Kit.Obj("VanGasController", t).Add<VanGasController>(("barUpper", upper), ("barUnder", under),
				("gas", new[] { Kit.Obj("GasParticle1", t).AddComponent<ParticleSystem>(), Kit.Obj("GasParticle2", t).AddComponent<ParticleSystem>() }),
				("fillSpeed", 0.5f), ("camAnimator", cam), ("gasTutorial", gasTutorial), ("driveTutorial", driveTutorial), ("cameraReturnTime", 1f), ("waitForCameraTime", 1f));
			var endGame = Kit.Obj("VanGasEndGame", t).Add<VanGasEndGame>(("gameLight", Kit.Obj("VanGasLight", t).AddComponent<Light>()),
				("confetti", Kit.Obj("VanGasConfetti", t).AddComponent<ParticleSystem>()), ("camAnimator", cam), ("success", 3f));

			var van = Kit.Box("GasMinivan", t, Vector3.zero, new Vector3(2f, 2f, 4f));
			// Turned 90 degrees about y, which points its local +Z along world +X, the road's
			// direction.
			van.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
			// Kinematic, so physics forces do not move the player van.
			van.Add<Rigidbody>(("isKinematic", true));
			var movement = van.Add<VanGasMovement>(("accelerationValue", 0.2f), ("maxSpeed", 10f), ("crashPower", 20f), ("pathCreator", road), ("controller", controller),
				("stopLightLeft", Kit.Obj("GasStopLightLeft", van.transform).AddComponent<Light>()), ("stopLightRight", Kit.Obj("GasStopLightRight", van.transform).AddComponent<Light>()),
				("endGame", endGame), ("tutorial", driveTutorial));

			// Two vans at x=25, waiting at z=8 and z=14.
			var cars = VanLevel.Traffic("GasEnemyVan", t, 25f, 2);
			var turn = Kit.Box("VanGasTurn", t, new Vector3(12f, 0f, 0f), new Vector3(1f, 4f, 6f), true);
			turn.Add<VanEnemyTrigger>(("cars", cars));

			root.Add<VanGasResetter>(("minivan", van), ("tutorial", driveTutorial), ("gasTutorial", gasTutorial), ("upperBar", upper), ("underBar", under),
				("movement", movement), ("controller", controller), ("endGame", endGame), ("cam", cam.GetComponent<Camera>()),
				("turn", turn), ("cars", System.Array.ConvertAll(cars, car => new VanResetter.GameObjectTransforms { obj = car })));
			return root;
		}
	}
}
