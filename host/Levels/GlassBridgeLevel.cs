/*
 * Builds the glass bridge level. It makes five camera views, four glass panels in two rows with a
 * pane each, and a SquidRandomGlass over those panes. It adds the modelled player and mannequin, a
 * bare guard, two queued bots and two tagged floor buttons, and joins them all in
 * SquidJumperInputManager. The on-screen buttons are wired last, because their listeners call the
 * input manager's methods.
 */
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>Glass bridge: two mannequins with the L/R buttons at the bridge head, two rows of a left and a right glass, each glass with the breakable pane SquidRandomGlass may leave active.</summary>
	public static class GlassBridgeLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("GlassBridge", parent);
			var r = root.transform;
			// Each view climbs and steps forward: i = 0 sits at (0, 4, -8) with pitch 20, and i =
			// 4 sits at (0, 8, 0) with pitch 40. The camera starts at the first view.
			var views = Enumerable.Range(0, 5).Select(i => Kit.Obj("GlassView" + i, r, new Vector3(0f, 4f + i, -8f + 2f * i), new Vector3(20f + 5f * i, 0f, 0f)).transform).ToArray();
			var cam = Kit.Camera("GlassCamera", r, views[0].localPosition, views[0].localEulerAngles).gameObject.Add<SquidJumpCamController>(("views", views));

			var deck = Kit.Obj("GlassDeck", r).transform;
			var panes = Kit.Obj("GlassPanes", deck);
			string[] names = { "0L", "0R", "1L", "1R" };
			// An even index puts the glass on the left, at x -1, and an odd index on the right, at
			// x 1; i / 2 picks the row. So "1R", at i = 3, sits at (1, 0, 6).
			var glasses = names.Select((n, i) => Kit.Obj("GlassPanel" + n, deck, new Vector3(i % 2 == 0 ? -1f : 1f, 0f, 3f + 3f * (i / 2))).transform).ToArray();
			var paneObjs = glasses.Select((g, i) => Kit.Obj("GlassPane" + names[i], g, Vector3.zero, null, new Vector3(1.5f, 2.25f, 0.1f))).ToArray();
			foreach (var p in paneObjs)
			{
				p.Add<Rigidbody>(("isKinematic", true));
				// The kinematic body and the disabled collider are set through Kit.Set on
				// properties, just as fields are.
				p.Add<MeshCollider>(("enabled", false));
			}
			// The same pane array fills three fields; Convert hands on the objects, their
			// Transforms or their Rigidbodies to suit each field's type. startPos starts as four
			// zero vectors.
			var randomGlass = panes.Add<SquidRandomGlass>(("glasses", paneObjs), ("startPos", new Vector3[4]), ("allGlassTransforms", paneObjs), ("allGlassRb", paneObjs));

			var jumpStart = Kit.Obj("GlassJumpStart", r);
			var player = Person("GlassPlayer", r, Vector3.zero, true);
			var other = Person("GlassMannequin", r, new Vector3(2f, 0f, 0f), true);
			// Only models get a Rigidbody, collider and Animator, so the guard's and bots' entries
			// hold null for those. stageOne_Pos is each person's world position at build time.
			var people = new[] { People("Player", player), People("Mannequin", other), People("Guard", Person("GlassGuard", r, new Vector3(-2f, 0f, 0f), false)) };
			var queue = new[] { People("Bot1", Person("GlassBot1", r, new Vector3(-3f, 0f, -2f), false)), People("Bot2", Person("GlassBot2", r, new Vector3(-4f, 0f, -2f), false)) };
			Kit.Box("L_button", r, new Vector3(-1f, 0.1f, -1.5f), new Vector3(1f, 0.2f, 1f)).tag = "RLButton";
			Kit.Box("R_button", r, new Vector3(1f, 0.1f, -1.5f), new Vector3(1f, 0.2f, 1f)).tag = "RLButton";

			var input = Kit.Obj("GlassInput", r).Add<SquidJumperInputManager>(("randomGlasses", randomGlass), ("camController", cam),
				("people", people), ("peopleQue", queue), ("cartoonPlane", Kit.Obj("GlassCartoonPlane", r)),
				("modelRenderers", new Renderer[] { player.GetComponent<Renderer>(), other.GetComponent<Renderer>() }),
				("modelMats", new[] { new Material(), new Material() }), ("planeMaterials", new[] { new Material() }),
				("jumpingPos", jumpStart.transform), ("glasses", glasses));
			var ui = Kit.UI("GlassUI", r).transform;
			var tuto2 = Kit.UI("GlassTuto2", ui, false);
			// Replaces the tuto2 that GameScene.Build gave the shared UIManager with this level's
			// own.
			GameScene.Canvas.GetComponent<UIManager>().tuto2 = tuto2;
			root.Add<SquidJumpLevelManager>(("inputManager", input), ("glassManager", randomGlass));
			// The left jump button passes 0 and the right passes 1; Hidden starts both inactive.
			input.With(("selectButton", Kit.Button("GlassSelectButton", ui, input.SetStageTwo).gameObject),
				("leftButton", Hidden(Kit.Button("LeftJump", ui, () => input.PlayerButtonJump(0)).gameObject)),
				("rightButton", Hidden(Kit.Button("RightJump", ui, () => input.PlayerButtonJump(1)).gameObject)),
				("tutoHand_1", Kit.UI("GlassTutoHand", ui, false)));
			return root;
		}

		private static GameObject Hidden(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		private static GameObject Person(string name, Transform parent, Vector3 pos, bool model)
		{
			var go = Kit.Obj(name, parent, pos);
			if (!model) return go;
			go.Add<Rigidbody>(("isKinematic", true));
			go.Add<CapsuleCollider>(("center", Vector3.up));
			go.Add<Animator>();
			go.Add<MeshRenderer>();
			return go;
		}

		private static SquidJumperInputManager.People People(string name, GameObject go) => new SquidJumperInputManager.People
		{
			name = name, person = go, person_rb = go.GetComponent<Rigidbody>(), person_cl = go.GetComponent<Collider>(),
			person_Animator = go.GetComponent<Animator>(), stageOne_Pos = go.transform.position,
		};
	}
}
