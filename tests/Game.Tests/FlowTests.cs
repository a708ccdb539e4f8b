/*
 * Checks the game's level flow: start-up and HUD text, which objects the level system calls, the
 * win and fail paths with their screens, payment, saves and scene loads, and the side panels for
 * haptics, the hub, layout and the reward bar. Probe takes the place of a level root's LevelItem
 * to count the init and refresh calls it gets. Several tests call each entry point for a win
 * twice, to show the level ends once.
 */
using System;
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Counts LevelItem calls, so a test can see which objects the level system reached and how
	/// often.
	/// </summary>
	public class Probe : MonoBehaviour, LevelItem
	{
		public int inits, refreshes;
		public void OnLevelInit() => inits++;
		public void OnLevelRefresh() => refreshes++;
	}

	public class FlowTests
	{
		private static string Text(string name) => Session.Find(name).GetComponent<UnityEngine.UI.Text>().text;
		private static bool Shown(string name) => Session.Find(name).activeInHierarchy;

		/// <summary>Puts a probe in place of the level root's own LevelItem.</summary>
		private static Probe ProbeOn(string root)
		{
			// The cast is needed because LevelItem is an interface. DestroyImmediate removes the
			// old item at once, so the root then carries only the probe.
			UnityEngine.Object.DestroyImmediate((Component)Session.Find(root).GetComponent<LevelItem>());
			return Session.Find(root).AddComponent<Probe>();
		}

		[Fact]
		public void StartShowsTheSavedLevelAndItsHud()
		{
			// No scene name is given, so this starts from "Splash" and needs the 8 s wait to reach
			// the level.
			var game = Play.Start(level: 1);
			game.Do("wait 8");
			Assert.Equal(GameStates.PLAY, GameManager.Instance.gameStates);
			Assert.Equal(("1", "DAY: 1", "0"), (Text("LevelText"), Text("DayText"), Text("MoneyText")));
			Assert.True(Shown("RedLight") && !Shown("Cookie"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void LevelSystemDrivesOnlyTheRootOfTheShownLevel()
		{
			Play.Start("1", level: 1).Do("wait 1");
			// The child also carries a probe, to show that the calls stop at the root.
			Probe shown = ProbeOn("RedLight"), child = Kit.Obj("Child", Session.Find("RedLight").transform).AddComponent<Probe>();
			Probe hidden = ProbeOn("Cookie");
			LevelManager.Instance.OnLevelShow();
			// Read as: the shown root gets init 1 and refresh 1, while the hidden root and the
			// child get 0 each.
			Assert.Equal((1, 1, 0, 0, 0), (shown.inits, shown.refreshes, hidden.refreshes, child.inits, child.refreshes));
		}

		[Fact]
		public void WonLevelShowsSuccessPaysSavesAndLoadsTheNext()
		{
			var game = Play.Start("1", level: 1);
			game.Do("wait 1");
			LevelManager.Instance.LevelSuccess();
			// The second report is ignored: money is 100, not 200, and the level index moves by
			// one.
			LevelManager.Instance.LevelSuccess();
			var output = game.Do("wait 1");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.True(Shown("SuccessScreen"));
			Assert.Equal((100, 2), (CurrencyManager.Instance.GetPlayerMoney(), LevelData.currentLevelIndex + 1));
			Assert.Contains("[ads] interstitial shown", output);
			game.Do("wait 3");
			Assert.Equal("2", Engine.CurrentScene);
			Assert.True(Shown("Cookie") && !Shown("RedLight"));
			// The first win ever hides the reward panel; the second shows it.
			LevelManager.Instance.LevelSuccess();
			game.Do("wait 1");
			Assert.True(Shown("SuccessReward"));
			Assert.Equal("+100 Token", Text("SuccessRewardText"));
			game.Do("click SuccessVideoButton");
			// After two wins and the video button the balance is 300, and the HUD's money text
			// follows at once.
			Assert.Equal((300, "300"), (CurrencyManager.Instance.GetPlayerMoney(), Text("MoneyText")));
			// Restart reuses the saved data folder, so the program comes back on the third scene.
			Play.Restart().Do("wait 8");
			Assert.Equal(("3", 3), (Engine.CurrentScene, GameManager.Instance.currentLevelIndex()));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void EveryWinReportEndsTheLevelOnce()
		{
			var wins = new Action[]
			{
				() => GameManager.Instance.SetLevelSuccess(0.5f), () => GameManager.Instance.SetLevelSuccessUI(0f),
				() => UIManager.Instance.ShowSuccess(), () => Session.Find("RedLight").GetComponent<NextLevelManager>().Hit(),
				() => UIManager.Instance.WinGame(0.5f, () => Debug.Log("action ran")),
			};
			foreach (var win in wins)
			{
				var game = Play.Start("1", level: 1);
				game.Do("wait 1");
				win();
				win();
				game.Do("wait 1");
				// Each entry point, called twice in a fresh session, still yields one payment of
				// 100 and one step of the level index.
				Assert.Equal((GameStates.SUCCESS, 100, 1), (GameManager.Instance.gameStates, CurrencyManager.Instance.GetPlayerMoney(), LevelData.currentLevelIndex));
				Assert.True(Shown("SuccessScreen"));
			}
		}

		[Fact]
		public void EveryFailReportShowsTheFailScreenAndRetryRestarts()
		{
			var fails = new Action[]
			{
				() => LevelManager.Instance.LevelFailed(), () => GameManager.Instance.SetLevelFailed(0.5f), () => GameManager.Instance.LevelFailUI(),
				() => UIManager.Instance.ShowFailed(), () => UIManager.Instance.FailGame(0.5f, null),
			};
			foreach (var fail in fails)
			{
				var game = Play.Start("1", level: 1);
				game.Do("wait 1");
				var probe = ProbeOn("RedLight");
				fail();
				game.Do("wait 1");
				Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
				Assert.True(Shown("FailScreen") && Shown("FailReward") && !Shown("ProgressBar"));
				game.Do("click RetryButton");
				// Retry refreshes the root once and keeps the level index at 0.
				Assert.Equal((GameStates.PLAY, 1, 0), (GameManager.Instance.gameStates, probe.refreshes, LevelData.currentLevelIndex));
				Assert.True(!Shown("FailScreen") && Shown("ProgressBar"));
			}
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void FailPanelNoThanksRetriesAndVideoSkipsTheLevel()
		{
			var game = Play.Start("1", level: 1);
			game.Do("wait 1");
			LevelManager.Instance.LevelFailed();
			game.Do("wait 1");
			game.Do("click FailNoThanksButton");
			game.Do("wait 1");
			Assert.Equal(GameStates.PLAY, GameManager.Instance.gameStates);
			LevelManager.Instance.LevelFailed();
			game.Do("wait 1");
			game.Do("click FailVideoButton");
			// The video skips to scene "2" without paying, so money stays 0.
			Assert.Equal(("2", 0), (Engine.CurrentScene, CurrencyManager.Instance.GetPlayerMoney()));
		}

		[Fact]
		public void HapticsToggleStaysFlippedAfterARestart()
		{
			var game = Play.Start("1", level: 1);
			game.Do("wait 1");
			Session.Find("TapticButton").GetComponent<Example>().TriggerTaptic("Success");
			Assert.Contains("[haptics] Success", game.Output);
			// Clicking the toggle turns haptics off. After the restart the button still shows red
			// "TAPTIC OFF", and a win vibrates nothing.
			Assert.Contains("TAPTIC OFF", game.Do("click TapticButton"));
			game = Play.Restart("1");
			game.Do("wait 1");
			Assert.Equal((Color.red, "TAPTIC OFF"), (Session.Find("TapticImage").GetComponent<UnityEngine.UI.Image>().color, Text("TapticText")));
			GameManager.Instance.SetLevelSuccessUI(0f);
			Assert.DoesNotContain("[haptics]", game.Do("wait 1"));
		}

		[Fact]
		public void HubOpensWithItsCharactersMoving()
		{
			var game = Play.Start("1", level: 1);
			game.Do("click HubButton");
			var before = Session.Find("HubChar1").transform.position;
			game.Do("wait 1");
			Assert.True(Shown("MainHub"));
			Assert.NotEqual(before, Session.Find("HubChar1").transform.position);
			game.Do("click HubCloseButton");
			Assert.False(Shown("MainHub"));
		}

		[Fact]
		public void LayoutFollowsTheScreensAspect()
		{
			try
			{
				Play.Start("1", level: 1, width: 1125, height: 2436).Do("wait 1");
				Assert.Equal(-100f, Session.Find("LevelText").transform.localPosition.y);
				// Screen is static, so changing it here changes the device read below. The finally
				// block puts back 1080 by 1920, Play.Start's default size, for the other tests.
				Screen.width = 1536;
				Screen.height = 2048;
				Assert.Equal(ResolutionManager.Device.IPad, ResolutionManager.instance.GetDevice());
			}
			finally
			{
				Screen.width = 1080;
				Screen.height = 1920;
			}
			Assert.Equal(ResolutionManager.Device.Iphone8, ResolutionManager.instance.GetDevice());
		}

		[Fact]
		public void PassLevelGoesOnThroughTheQueuePastTheLastLevel()
		{
			// Started on level 11, passing the level takes the queue index back to 0 while the UI
			// index reads 11.
			Play.Start(level: 11);
			LevelData.PassLevel();
			Assert.Equal((0, 11), (LevelData.currentLevelIndex, LevelData.uILevelIndex));
		}

		[Theory]
		[InlineData(4, "4", "DAY: 1")]
		[InlineData(5, "1", "DAY: 2")]
		public void HudShowsTheLevelWithinItsDay(int level, string levelText, string dayText)
		{
			Play.Start("1", level: level).Do("wait 1");
			Assert.Equal((levelText, dayText), (Text("LevelText"), Text("DayText")));
		}

		[Fact]
		public void RewardFillBarAddsUpTheGold()
		{
			Play.Start("1", level: 1).Do("wait 1");
			var panel = Session.Find("SuccessReward").GetComponent<MutluUIManager>();
			panel.Init(100);
			panel.Init(100);
			// Calls with 100, 100 and 50 leave the text at 150 of 500.
			panel.Init(50);
			Assert.Equal("150/500", Text("SuccessRewardFillText"));
		}
	}
}
