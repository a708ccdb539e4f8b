using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
	/// <summary>The game scene every numbered level scene is: the managers, the UI screens, the level roots in LevelManager's order, the camera.</summary>
	public static class GameScene
	{
		/// <summary>The object that holds GameManager and the other managers; a level's builder may add the managers its level needs.</summary>
		public static GameObject Managers;

		/// <summary>The UI canvas; a level's builder may add its own screens under it.</summary>
		public static Transform Canvas;

		public static void Build()
		{
			var canvas = Kit.UI("Canvas", null);
			var ui = Canvas = canvas.transform;
			var success = Kit.UI("SuccessScreen", ui, false);
			var fail = Kit.UI("FailScreen", ui, false);
			var hub = Kit.UI("MainHub", ui, false);
			var statsPanel = Kit.UI("StatsPanel", ui, false);
			var levelText = Kit.Text("LevelText", ui, "1");
			var indicators = Kit.UI("Indicators", ui).transform;
			// The stats panel's four slots: an image and an outlined text each.
			var slotImages = new Image[4];
			var slotTexts = new Text[4];
			for (int i = 0; i < 4; i++)
			{
				slotImages[i] = Kit.Image("Slot" + (i + 1) + "Image", statsPanel.transform);
				slotTexts[i] = Kit.Text("Slot" + (i + 1), statsPanel.transform);
				slotTexts[i].gameObject.AddComponent<Outline>();
			}
			canvas.Add<UIController>(("indicatorContainer", indicators.gameObject));
			var uiManager = canvas.Add<UIManager>(
				("mUISuccess", Reward("SuccessReward", success.transform, MutluUIManager.UIType.Success)),
				("mUIfail", Reward("FailReward", fail.transform, MutluUIManager.UIType.Fail)),
				("levelText", levelText),
				("roundInfText", Kit.Text("RoundText", ui)),
				("dayInfText", Kit.Text("DayText", ui)),
				("PlayButton", Kit.UI("PlayButton", ui, false)),
				("statsPanel", statsPanel),
				("uI_LevelTexts", slotTexts), ("uI_LevelImages", slotImages), ("levelCurrentColor", Color.yellow), ("levelNotReachedColor", Color.gray),
				("moneyText", Kit.Text("MoneyText", ui, "0")),
				("peopleText", Kit.Text("PeopleText", ui)),
				("statsText", Kit.Text("StatsText", statsPanel.transform)),
				("tuto2", Kit.UI("Tuto2", indicators, false)), ("progressBar", Kit.Image("ProgressBar", indicators, 0f)), ("tutoHand", Kit.UI("TutoHand", indicators, false)));

			Managers = Kit.Obj("GameManager");
			var gm = Managers.Add<GameManager>(("mainHub", hub), ("failScreen", fail), ("successScreen", success));
			var levelManager = Managers.Add<LevelManager>();
			Managers.Add<SimpleTimer>();
			Managers.Add<AppsFlyerManager>();
			Managers.Add<FacebookManager>();
			Kit.Obj("GameData").Add<GarviLio.GameData>();
			// The HUD's level text moves down below an iPhone X's notch.
			Managers.Add<ResolutionManager>(("items", new[] { new ResolutionManager.Item { tra = levelText.transform, cihazs = new[] {
				new ResolutionManager.Cihaz { device = ResolutionManager.Device.IphoneX, setPosition = true, position = new Vector3(0f, -100f, 0f) } } } }));

			Kit.Button("RetryButton", fail.transform, gm.ResetGame);
			Kit.Button("NextButton", success.transform, gm.OpenNextLevel);
			Kit.Button("HubButton", ui, gm.OpenHub);
			// The scene's persistent listener reaches its handler by name, a private one too.
			Kit.Button("StatsButton", ui, (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), uiManager, "OpenStatsWindow"), uiManager.ShowStatsScreen);
			Kit.Button("HubCloseButton", hub.transform, () => hub.SetActive(false));
			for (int i = 1; i <= 2; i++)
			{
				var hubChar = Kit.Obj("HubChar" + i, hub.transform);
				hubChar.AddComponent<Animator>();
				hubChar.Add<HubCharController>(("minPoint", new Vector3(-3f, 0f, -2f)), ("maxPoint", new Vector3(3f, 0f, 2f)));
			}
			var taptic = Kit.Button("TapticButton", ui);
			taptic.onClick.AddListener(taptic.gameObject.Add<Example>(("text", Kit.Text("TapticText", taptic.transform, "TAPTIC ON")), ("tapticImage", Kit.Image("TapticImage", taptic.transform))).Toggle);

			var levelsParent = Kit.Obj("Levels").transform;
			levelManager.With(("multiMechanicSUBLevelSystem", new LevelClass[0]), ("multiMechanicLevelSystem", new[]
			{
				Level(RedLightLevel.Build(levelsParent)), Level(CookieLevel.Build(levelsParent)), Level(TugOfWarLevel.Build(levelsParent)),
				Level(MarblesLevel.Build(levelsParent)), Level(MisketLevel.Build(levelsParent)), Level(GlassBridgeLevel.Build(levelsParent)),
				Level(DdakjiLevel.Build(levelsParent)), Level(ShooterLevel.Build(levelsParent)), Level(VanLevel.Build(levelsParent)),
				Level(VanGasLevel.Build(levelsParent)), Level(VoteLevel.Build(levelsParent)),
			}));

			// Built last, so a level's own camera tagged MainCamera, while its level is shown, is Camera.main.
			Kit.Camera("Main Camera", null, new Vector3(0f, 5f, -10f), new Vector3(20f, 0f, 0f)).gameObject.Add<MMCameraEvents>();
		}

		private static LevelClass Level(GameObject root) => new LevelClass { _levelData = root.GetComponent<LevelSystem>(), _levelPrefab = root };

		/// <summary>The reward panel on a result screen: its texts, fill bars, and video and no-thanks buttons.</summary>
		private static GameObject Reward(string name, Transform parent, MutluUIManager.UIType type)
		{
			var panel = Kit.UI(name, parent).transform;
			var reward = panel.gameObject.Add<MutluUIManager>(("whichUI", type), ("SuccessReward", Kit.Text(name + "Text", panel)),
				("FailFillBar", Kit.Image(name + "Bar", panel, 0f)), ("fillbarAddedAmount", 100f), ("openFillbarAfter", 500f),
				("fillbarFG", Kit.Image(name + "Fill", panel, 0f)), ("fillbarTxt", Kit.Text(name + "FillText", panel)));
			bool won = type == MutluUIManager.UIType.Success;
			Kit.Button(type + "VideoButton", panel, won ? (UnityAction)reward.OnSuccessVideoClick : reward.OnFailVideoClick);
			Kit.Button(type + "NoThanksButton", panel, won ? (UnityAction)reward.OnSuccessNoThanksClick : reward.OnFailNoThanksClick);
			return panel.gameObject;
		}

		/// <summary>A level root as LevelManager lists it: a LevelSystem with its start point, and the NextLevelManager LevelSuccess hits.</summary>
		public static GameObject Root(string name, Transform parent)
		{
			var root = Kit.Obj(name, parent);
			root.Add<LevelSystem>(("startPos", Kit.Obj(name + "Start", parent)));
			root.Add<NextLevelManager>();
			return root;
		}
	}
}
