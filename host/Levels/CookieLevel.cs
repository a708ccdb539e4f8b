/*
 * Builds the cookie level under its root. First it registers two crack sounds on the shared
 * managers object, then it lays out the selection area, table, hands, needle and the level's UI.
 * Next it creates the camera, needle, drop, cookie and timer controllers, and links them to one
 * another in a second pass through With, since each needs others that do not exist when it is
 * created. Last it adds four selectable cookie boxes, the stage controller with its crack button,
 * and hands the level's UI manager and level controller to the GameManager.
 */
using UnityEngine;

namespace Host
{
	/// <summary>Level 2: pick a cookie, crack it, trace it with the needle before the stability bar or the timer runs out.</summary>
	public static class CookieLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("Cookie", parent);
			var r = root.transform;
			var managers = GameScene.Managers;
			// Relies on GameScene.Managers being set, which GameScene.Build does before it builds
			// the level list.
			managers.Add<GameSoundManager>(("cookieCrack_SFX1", Kit.Obj("CrackSound1", managers.transform).AddComponent<AudioSource>()),
				("cookieCrack_SFX2", Kit.Obj("CrackSound2", managers.transform).AddComponent<AudioSource>()));

			var selection = Kit.Obj("CookieSelection", r);
			var table = Kit.Obj("CookieTable", r, new Vector3(0f, 0.5f, 0f));
			var hands = Kit.Obj("PlayerHands", r, new Vector3(0f, 2f, 20f));
			var handsAnimator = hands.AddComponent<Animator>();
			var sitting = Kit.Obj("SittingPlayer", r, new Vector3(0f, 0f, 20f)).AddComponent<Animator>();
			var guard = Kit.Obj("CookieGuard", r, new Vector3(2f, 0f, 22f)).AddComponent<Animator>();
			var fakeBox = Kit.Obj("FakeBox", table.transform, new Vector3(0.5f, 1f, 22f));
			// Kinematic, so gravity and forces leave the box in place on the table.
			fakeBox.AddComponent<Rigidbody>().isKinematic = true;

			var ui = Kit.UI("CookieUI", r);
			var stabilityBar = Kit.UI("StabilityBar", ui.transform);
			// The fill bar's parent starts inactive, so the fill bar made under it stays hidden
			// until something activates the parent.
			var fillBarParent = Kit.UI("FillBarParent", stabilityBar.transform, false);
			var timerBG = Kit.UI("TimerBG", ui.transform);
			var timer = Kit.Text("Timer", timerBG.transform, "00:30");
			var tutorial = Kit.UI("CookieTutorial", ui.transform);

			// The select preset matches the camera's own starting position and pitch. fakeBox
			// fills two fields: Convert passes it on as is to a GameObject field, or hands on its
			// matching component, such as its Rigidbody, to a component field.
			var cam = Kit.Camera("CookieCamera", r, new Vector3(0f, 1.5f, 11f), new Vector3(10f, 0f, 0f)).gameObject.Add<CookieCamController>(
				("cookieSelectCamPos", Preset(0f, 1.5f, 11f, 10f)), ("cookieCrackCamPos", Preset(0f, 3f, 19f, 40f)),
				("cookieDragCamPos", Preset(0f, 3.5f, 20f, 60f)), ("cookieSitCamPos", Preset(0f, 2f, 16f, 15f)),
				("mainChar", hands), ("fakeChar", sitting.gameObject), ("selectionEnv", selection), ("sitEnv", table),
				("stabilityBar", stabilityBar), ("timer_BG", timerBG), ("mainCharAnimator", handsAnimator), ("fakeCharAnimator", sitting),
				("guardAnimator", guard), ("tutorial", tutorial), ("successConfetti", Kit.Obj("CookieConfetti", r).AddComponent<ParticleSystem>()),
				("fakeBox", fakeBox), ("fakeBoxBody", fakeBox), ("redColorVignette", Kit.Image("RedVignette", ui.transform)),
				("blackVignette", Kit.Image("BlackVignette", ui.transform)));

			var cookie = Kit.Obj("CookieTin", table.transform, new Vector3(0f, 1f, 22f), new Vector3(0f, 180f, 0f));
			cookie.AddComponent<Animator>();
			var needle = Kit.Obj("Needle", hands.transform, new Vector3(0f, 1f, 1f));
			var needleAnimator = needle.AddComponent<Animator>();
			// The needle's trace clip ends in its Lock_AnimateCookie(1) event; its done clip ends the level.
			needleAnimator.AddClip("NeedleCount=1", 2.5f, "Lock_AnimateCookie", 1);
			needleAnimator.AddClip("NeedleCount=3", 1f, "OnLevelEnd");
			var drop = Kit.Obj("NeedleDrop", hands.transform);
			drop.AddComponent<Animator>();
			var line = Kit.Obj("NeedleLine", hands.transform);
			line.AddComponent<LineRenderer>();
			line.Add<DrawLine>();

			// The needle gets only its line here. Its links to the cookie and drop controllers are
			// set through With once those exist.
			var needleController = needle.Add<NeedleController>(("drawLine", line));
			var dropController = drop.Add<NeedleDropController>(("cookieCamController", cam), ("needleController", needleController),
				("fillBar", Kit.Image("FillBar", fillBarParent.transform)), ("fillBarParent", fillBarParent));
			var cookieController = cookie.Add<CookieController>(("cookieCamController", cam), ("rotationPoints", new[] { new Vector3(55f, 0f, 0f), new Vector3(50f, 0f, 0f) }),
				("movePoint", new Vector3(0f, 1.5f, 21.5f)), ("animTime", 1f), ("playerAnimator", handsAnimator), ("needleController", needleController),
				("cookie_TimeCounter", timer.gameObject));
			needleController.With(("cookieController", cookieController), ("needleDropController", dropController));
			dropController.With(("cookieController", cookieController));
			// drop is passed as a GameObject, so a component-typed field receives the
			// NeedleDropController added to it above. This line must therefore come after that
			// Add.
			timer.gameObject.Add<Cookie_TimeCounter>(("timerText", timer), ("cookieCamController", cam), ("needleDropController", drop));

			var points = new GameObject[4];
			var level = Kit.Obj("CookieLevel", r).Add<CookieLevelController>(("camController", cam));
			for (int i = 0; i < 4; i++)
			{
				// Points and boxes share one x per index, spaced 1 apart around 0: i = 0 gives x
				// -1.5 and i = 3 gives x 1.5. The selector's selectionN is that same index.
				points[i] = Kit.Obj("CookiePoint" + (i + 1), r, new Vector3(i - 1.5f, 0.6f, 14.5f));
				Kit.Box("Cookie" + (i + 1), selection.transform, new Vector3(i - 1.5f, 0.3f, 16f), new Vector3(0.8f, 0.8f, 0.1f))
					.Add<CookieSelector>(("levelController", level), ("selectionN", i));
			}
			// Set only after the loop, once every slot in points is filled.
			level.With(("levelItems", points));

			var box = Kit.Obj("CookieBox", table.transform, new Vector3(0f, 1f, 22f)).AddComponent<Animator>();
			var stage = root.Add<CookieStageController>(("levelItems", new[] { needle, drop, line, timer.gameObject, cam.gameObject, cookie }),
				("boxC", box), ("cookieController", cookieController));
			// One click runs three listeners in order: the box opens, the cookie cracks, then the
			// camera moves to the crack view.
			var crack = Kit.Button("CrackButton", ui.transform, stage.OpenBox, cookieController.CrackCookie, cam.CamToCookieCrack);
			Kit.UI("CrackButtonHint", crack.transform);

			var gm = managers.GetComponent<GameManager>();
			// These assignments overwrite whatever the GameManager held in these fields before.
			gm.levelUIController = ui.Add<LevelUIManager>(("cameraButton", crack.gameObject));
			gm.cookieLevelController = level;
			return root;
		}

		/// <summary>
		/// Builds a pitch-only rotation: the fourth number is the angle about x, and yaw and roll
		/// stay 0.
		/// </summary>
		private static CookieCamController.PosRotVals Preset(float x, float y, float z, float pitch) =>
			new CookieCamController.PosRotVals { Position = new Vector3(x, y, z), Rotation = new Vector3(pitch, 0f, 0f) };
	}
}
