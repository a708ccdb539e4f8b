/*
 * Plays red light, green light (level 1 in scene "1"): a tap starts the light cycle, holding moves
 * the player, and moving on red fails. The tests check a run that holds only on green, the fail
 * and retry reset, the phase timing with a bot that has finished, and that Space and the first tap
 * leave a single cycle running. Red reads the light controller's red flag.
 */
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RedLightTests
	{
		private static Session Tapped(int seed = 1)
		{
			var game = Play.Start("1", level: 1, seed: seed);
			game.Do("wait 1");
			game.Do("press 500 500");
			game.Do("release");
			return game;
		}

		private static bool Red => Session.Find("RedLightLight").GetComponent<RLGNLightController>().redLightCheck;

		[Fact]
		public void HoldingOnlyOnGreenReachesTheFinishAndWins()
		{
			var game = Tapped();
			game.Do("wait 1");
			// The player holds from 1 s to 20.8 s after the tap, stands still for 2.5 s, then
			// holds 7 s more to the finish.
			game.Do("hold 19.8");
			game.Do("wait 2.5");
			Assert.Contains("[ui] SuccessScreen shown", game.Do("hold 7"));
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void MovingOnRedFailsAndRetryStartsAgainWithBotsRunning()
		{
			var game = Tapped();
			game.Do("wait 21.5");
			// At 21.5 s after the tap the light is red, so a 0.2 s step fails.
			game.Do("hold 0.2");
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			Assert.Contains("[ui] FailScreen shown", game.Do("wait 1"));
			game.Do("click RetryButton");
			var bot = Session.Find("RedLightBot1").transform;
			Assert.Equal(Vector3.zero, Session.Find("RedLightPlayer").transform.position);
			Assert.Equal(new Vector3(-3f, 0f, 0f), bot.position);
			game.Do("wait 3");
			// Without a new tap, the timer waits at 30.
			Assert.Contains("Time 30", game.Do("show RedLightTimer"));
			game.Do("press 500 500");
			game.Do("release");
			game.Do("wait 3");
			Assert.True(bot.position.z > 1f);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void EachPhaseLastsItsLengthAndAFinishedBotIsNotKnockedOut()
		{
			var game = Tapped(5);
			// With seed 5 the light is green at 20.5 s after the tap, red at 21.5 s and 22.7 s,
			// and green again at 23.7 s.
			game.Do("wait 20.5");
			Assert.False(Red);
			game.Do("wait 1");
			Assert.True(Red);
			game.Do("wait 1.2");
			Assert.True(Red);
			game.Do("wait 1");
			Assert.False(Red);
			game.Do("wait 16");
			var bot = Session.Find("RedLightBot3");
			Assert.True(bot.transform.position.z >= 80f);
			Assert.DoesNotContain("SetBool Diying True", bot.GetComponent<Animator>().history);
		}

		[Fact]
		public void SpaceAndTheFirstTapEachLeaveOneLightCycleRunning()
		{
			// Space on red, then on green: the forced red lasts its 2 s, then the 15 s green runs alone.
			var game = Tapped();
			game.Do("key Space");
			game.Do("wait 1.5");
			game.Do("key Space");
			game.Do("wait 3");
			Assert.Contains("text=\"14\"", game.Do("show RedLightTimer"));
			// Space before the first tap starts the cycle; the tap on its green starts a 2 s red.
			game = Play.Start("1", level: 1);
			game.Do("wait 1");
			game.Do("key Space");
			game.Do("wait 3");
			game.Do("press 500 500");
			game.Do("release");
			game.Do("wait 1.5");
			Assert.Contains("Red Light", game.Do("show RedLightTimer"));
		}
	}
}
