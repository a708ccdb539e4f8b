/*
 * Builds the marbles level. There are four player marbles sharing one material pair, four enemy
 * marbles, a closed and an open hand, a guard and ten character animators, all handed to
 * MarbleInputManager. A MarbleUIManager holds the title, hint and wager bar, and three hidden odd,
 * even and done buttons call its CloseButton. MarbleLevelManager links the input and UI managers,
 * and both are then set back on the input manager.
 */
using System.Linq;
using MoreMountains.Feedbacks;
using TMPro;
using UnityEngine;

namespace Host
{
	/// <summary>Level 4: four marbles each side, the enemy's hands, odd/even/done buttons and the wager bar.</summary>
	public static class MarblesLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("Marbles", parent);
			var t = root.transform;
			Kit.Camera("MarblesCamera", t, new Vector3(0f, 5f, -8f), new Vector3(30f, 0f, 0f)).gameObject.Add<MMCameraEvents>();
			// One array instance is shared by all four marbles.
			var materials = new[] { new Material { name = "Marble" }, new Material { name = "MarbleHit" } };
			var marbles = Enumerable.Range(1, 4).Select(i =>
			{
				var m = Kit.Obj("MarblesPlayer" + i, t, new Vector3(i - 2.5f, 0f, -1f));
				m.Add<MeshRenderer>();
				m.Add<MMFeedbacks>();
				m.Add<MarbleScript>(("marbleMaterials", materials));
				return m;
			}).ToArray();
			var enemy = Enumerable.Range(1, 4).Select(i => Kit.Obj("MarblesEnemy" + i, t, new Vector3(i - 2.5f, 0f, 3f))).ToArray();
			var hands = new[] { Kit.Obj("MarblesHand", t), Kit.Obj("MarblesOpenHand", t) };
			// The open hand starts hidden; the closed one shows first.
			hands[1].SetActive(false);
			var input = Kit.Obj("MarblesInput", t).Add<MarbleInputManager>(("Marbles", marbles), ("Marbles_Enemy", enemy), ("Hands", hands),
				("hands_Animator", hands.Select(h => h.AddComponent<Animator>()).ToArray()), ("guardAnimator", Kit.Obj("MarblesGuard", t).AddComponent<Animator>()),
				("CharAnims", Enumerable.Range(0, 10).Select(i => Kit.Obj("MarblesChar" + i, t).AddComponent<Animator>()).ToArray()));

			var ui = Kit.UI("MarblesUI", t);
			var title = Kit.UI("MarblesTitle", ui.transform, false);
			var button = new UnityEngine.UI.Button[4];
			var ui_ = ui.Add<MarbleUIManager>(("inputManager", input), ("TopTittle", title), ("topTittleText", Tmp("MarblesTitleText", title.transform)),
				("doneButtonText2", Tmp("MarblesHint", ui.transform)), ("processImage", Kit.Image("MarblesBar", ui.transform)));
			string[] names = { "MarblesOddButton", "MarblesEvenButton", "MarblesDoneButton" };
			// Slots 1 to 3 hold the odd, even and done buttons, each named by names[i - 1].
			for (int i = 1; i <= 3; i++)
			{
				// Each lambda captures its own copy. Capturing i would leave every button calling
				// CloseButton(4), the loop's final value.
				int no = i;
				button[i] = Kit.Button(names[i - 1], ui.transform, () => ui_.CloseButton(no));
				button[i].gameObject.SetActive(false);
			}
			ui_.With(("oddButton", button[1]), ("evenButton", button[2]), ("doneButton", button[3]), ("doneButtonText", Tmp("MarblesDoneText", button[3].transform)));
			Kit.Button("MarblesHandsButton", ui.transform, input.SetHandMarbles);
			// The level manager is created inline and needs both managers, so it comes after the
			// UI is built.
			input.With(("levelManager", root.Add<MarbleLevelManager>(("inputManager", input), ("uiManager", ui_))), ("_uIManager", ui_));
			return root;
		}

		private static TextMeshProUGUI Tmp(string name, Transform parent) => Kit.UI(name, parent).AddComponent<TextMeshProUGUI>();
	}
}
