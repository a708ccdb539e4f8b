/*
 * Tests for the van gas level, level 10 in scene "1", where holding the screen first fills two gas
 * bars and later drives the minivan. After a short intro, a hold of about two seconds fills both
 * bars. A later hold drives, and holding through traffic crashes and fails the level. Retry must
 * empty the bars and restart the gas stage.
 */
using GarviLio;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class VanGasTests
	{
		private static Session Start()
		{
			var game = Play.Start("1", level: 10);
			// A tenth of a second lets the level start before any test presses.
			game.Do("wait 0.1");
			return game;
		}

		private static float Fill(string name) => Session.Find(name).GetComponent<Image>().fillAmount;

		[Fact]
		public void FillingTheTankThenDrivingToTheEndWins()
		{
			var game = Start();
			game.Do("wait 1");
			// After the one-second intro, holding for 2.5 seconds fills both bars completely.
			game.Do("hold 2.5");
			Assert.Equal(1f, Fill("GasBarUpper"));
			Assert.Equal(1f, Fill("GasBarUnder"));
			game.Do("wait 1");
			// The drive holds are timed around the traffic: a short drive, a 3.5-second wait, then
			// six seconds to the end.
			game.Do("hold 1.7");
			game.Do("wait 3.5");
			game.Do("hold 6");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Equal(Color.green, Session.Find("VanGasLight").GetComponent<Light>().color);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void PressesDuringTheIntroFillNothingAndTheFillingPressDoesNotDrive()
		{
			var game = Start();
			// A hold during the intro leaves the bar empty. The longer hold after it fills the bar
			// but must not start the gas particles or move the van from the origin.
			game.Do("hold 0.5");
			Assert.Equal(0f, Fill("GasBarUpper"));
			game.Do("hold 4");
			Assert.Equal(1f, Fill("GasBarUpper"));
			Assert.False(Session.Find("GasParticle1").GetComponent<ParticleSystem>().isPlaying);
			Assert.Equal(Vector3.zero, Session.Find("GasMinivan").transform.position);
		}

		[Fact]
		public void ACrashFailsAndRetryEmptiesTheBarsAndRestartsTheGasStage()
		{
			var game = Start();
			game.Do("wait 1");
			game.Do("hold 2.5");
			game.Do("wait 1");
			// One unbroken five-second hold right after filling drives into traffic and fails the
			// level.
			game.Do("hold 5");
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			game.Do("click RetryButton");
			Assert.Equal(0f, Fill("GasBarUpper"));
			Assert.Equal(0f, Fill("GasBarUnder"));
			Assert.Equal(Vector3.zero, Session.Find("GasMinivan").transform.position);
			Assert.True(Session.Find("GasTutorial").activeSelf);
			game.Do("wait 1");
			game.Do("hold 1");
			// One second of holding fills half the bar, to two decimal places, so filling takes
			// about two seconds.
			Assert.Equal(0.5f, Fill("GasBarUpper"), 2);
			game.Do("hold 1.5");
			game.Do("wait 1");
			game.Do("hold 5");
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}
	}
}
