/*
 * Builds the vote level. It makes a camera, a character, a canvas with a hidden confirm panel and
 * tutorials, one tally and one crowd animator per side, and the two vote buttons. The game
 * controller is built first with its scene links. The panel's yes and no buttons call
 * USurePanelChoosie with true or false. The vote buttons are attached afterwards because each one
 * refers back to the controller. The level controller lists only the game object as its item.
 */
using UnityEngine;

namespace Host
{
	/// <summary>Vote (level 11): the O and X buttons, the character, the crowd, the tallies and the confirm panel.</summary>
	public static class VoteLevel
	{
		public static GameObject Build(Transform parent)
		{
			var root = GameScene.Root("Vote", parent);
			var r = root.transform;
			var cam = Kit.Camera("VoteCamera", r, new Vector3(0f, 1f, -8f), Vector3.zero).gameObject.AddComponent<Animator>();
			var character = Kit.Obj("VoteChar", r, new Vector3(0f, 0f, 2f)).AddComponent<Animator>();
			var game = Kit.Obj("VoteGame", r);
			var ui = Kit.UI("VoteCanvas", r).transform;
			// The confirm panel starts hidden, and its animator becomes the controller's UI
			// animator.
			var panel = Kit.UI("SurePanel", ui, false);
			var tutorial = Kit.Text("VoteTutorial", ui, "VOTE O OR X").gameObject;
			tutorial.SetActive(false);
			var controller = game.Add<VoteGameController>(
				("camAnimator", cam), ("charAnimator", character), ("uIAnimator", panel.AddComponent<Animator>()),
				("okeyText", new[] { Kit.Obj("OTally", r, new Vector3(-1.5f, 2f, 0f)).AddComponent<TextMesh>() }),
				("xText", new[] { Kit.Obj("XTally", r, new Vector3(1.5f, 2f, 0f)).AddComponent<TextMesh>() }),
				("leftSideChars", new[] { Kit.Obj("CrowdLeft", r, new Vector3(-3f, 0f, 3f)).AddComponent<Animator>() }),
				("rightSideChars", new[] { Kit.Obj("CrowdRight", r, new Vector3(3f, 0f, 3f)).AddComponent<Animator>() }),
				("uIQuestion", Kit.Text("SureQuestion", panel.transform)),
				("leftRot", new Vector3(0f, -90f, 0f)), ("rightRot", new Vector3(0f, 90f, 0f)),
				("tutorialText", tutorial),
				("tutorialLeft", Kit.UI("TutorialLeft", ui, false)), ("tutorialRight", Kit.UI("TutorialRight", ui, false)));
			Kit.Button("VoteYes", panel.transform, () => controller.USurePanelChoosie(true));
			Kit.Button("VoteNo", panel.transform, () => controller.USurePanelChoosie(false));
			// O sits at x=-1.5 with isTerminate false and X at x=1.5 with isTerminate true, lined
			// up with their tallies.
			controller.With(("voteLevelButtons", new[] { Button("VoteO", r, -1.5f, controller, false), Button("VoteX", r, 1.5f, controller, true) }));
			root.Add<VoteLevelController>(("levelItems", new[] { game }));
			return root;
		}

		/// <summary>
		/// Each vote button is a box at height 0.5, linked to the controller and given its
		/// isTerminate flag.
		/// </summary>
		private static VoteLevelButtonController Button(string name, Transform parent, float x, VoteGameController controller, bool isTerminate) =>
			Kit.Box(name, parent, new Vector3(x, 0.5f, 0f)).Add<VoteLevelButtonController>(("gameController", controller), ("isTerminate", isTerminate));
	}
}
