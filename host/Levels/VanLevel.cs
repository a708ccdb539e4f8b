/*
 * Builds the van level. It makes a camera, a hidden tutorial, a straight 60-unit path, and an end
 * point at the path's far end with a door, a player and confetti. The kinematic player van drives
 * that path. Traffic builds the crossing vans and is also used by VanGasLevel; a trigger box at
 * x=15 receives them. A resetter gets the van and camera wrapped in transform records, plus the
 * cars, the movement and the end-game components.
 */
using PathCreation;
using UnityEngine;

namespace Host
{
	/// <summary>Van drive: a road along +X with a crossing at x=30, three vans waiting up the crossing (they drive along -Z), a trigger at x=15 that starts them, the player waiting at the road's end.</summary>
	public static class VanLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("Van", parent);
			var t = root.transform;
			var cam = Kit.Camera("VanCamera", t, new Vector3(30f, 45f, -30f), new Vector3(55f, 0f, 0f));
			var tutorial = Kit.UI("VanTutorial", t, false);
			var road = Kit.Obj("VanRoad", t).Add<PathCreator>(("points", new[] { Vector3.zero, new Vector3(60f, 0f, 0f) }));

			// Sits at the path's end, (60, 0, 0), turned 90 degrees about y.
			var end = Kit.Obj("VanEndGame", t, new Vector3(60f, 0f, 0f), new Vector3(0f, 90f, 0f));
			var endGame = end.Add<VanEndGame>(("door", Kit.Obj("VanDoor", end.transform).AddComponent<Animator>()),
				("player", Kit.Obj("VanPlayer", end.transform, new Vector3(-2f, 0f, 0.8f)).AddComponent<Animator>()),
				("confetti", Kit.Obj("VanConfetti", end.transform).AddComponent<ParticleSystem>()), ("gameLight", Kit.Obj("VanLight", t).AddComponent<Light>()),
				("times", new VanEndGame.Times { doorOpen = 1f, getInTheCar = 1f, doorClose = 0.5f, fail = 1f, success = 3f }));

			var van = Kit.Box("Minivan", t, Vector3.zero, new Vector3(2f, 2f, 4f));
			van.Add<Rigidbody>(("isKinematic", true));
			var movement = van.Add<VanMovement>(("accelerationValue", 0.2f), ("maxSpeed", 10f), ("crashPower", 20f), ("pathCreator", road),
				("stopLightLeft", Kit.Obj("StopLightLeft", van.transform).AddComponent<Light>()), ("stopLightRight", Kit.Obj("StopLightRight", van.transform).AddComponent<Light>()),
				("endGame", endGame), ("tutorial", tutorial));

			var cars = Traffic("EnemyVan", t, 30f, 3);
			var turn = Kit.Box("VanTurn", t, new Vector3(15f, 0f, 0f), new Vector3(1f, 4f, 6f), true);
			turn.Add<VanEnemyTrigger>(("cars", cars));

			root.Add<VanResetter>(("minivan", new VanResetter.GameObjectTransforms { obj = van }), ("cam", new VanResetter.GameObjectTransforms { obj = cam.gameObject }),
				("turn", turn), ("tutorial", tutorial), ("allcars", cars), ("allcarsTransform", new VanResetter.GameObjectTransforms[0]),
				("vanMovement", movement), ("vanEndGame", endGame));
			return root;
		}

		/// <summary>Vans waiting up the crossing at x, 6 apart, that drive along -Z once started.</summary>
		internal static GameObject[] Traffic(string name, Transform parent, float x, int count)
		{
			var cars = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				// The i-th van waits at z = 8 + 6i, so three vans wait at 8, 14 and 20.
				var car = cars[i] = Kit.Box(name + (i + 1), parent, new Vector3(x, 0f, 8f + 6f * i), new Vector3(2f, 2f, 4f));
				// Unlike the player van, these rigidbodies are not set kinematic.
				car.AddComponent<Rigidbody>();
				car.Add<VanEnemyCar>(("maxSpeed", 10f), ("accelerationValue", 1f), ("tires", new[] { Kit.Obj(car.name + "Tire", car.transform) }));
			}
			return cars;
		}
	}
}
