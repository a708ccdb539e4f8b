/*
 * Tests for the van level, level 9 in scene "1", where holding the screen drives a minivan past
 * enemy vans at a crossing. Waiting for the traffic and then driving to x of 60 wins the level.
 * Holding straight through the crossing crashes the van, and a retry puts the minivan and the
 * enemy vans back at their start positions. Private fields are set or read through Kit.Set and
 * Play.Get.
 */
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class VanTests
	{
		private static Session Start()
		{
			var game = Play.Start("1", level: 9);
			// A tenth of a second lets the level start before the first hold.
			game.Do("wait 0.1");
			return game;
		}

		private static Vector3 At(string name) => Session.Find(name).transform.position;

		[Fact]
		public void WaitingForTheTrafficThenDrivingToTheEndWins()
		{
			var game = Start();
			game.Do("hold 2");
			// The first hold drives the minivan up to the crossing, and the 3.5-second wait lets
			// the traffic pass before the final six-second hold.
			game.Do("wait 3.5");
			game.Do("hold 6");
			Assert.Equal(new Vector3(60f, 0f, 0f), At("Minivan"));
			// The win is reported a few seconds after the van reaches its end point.
			game.Do("wait 4.5");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.True(Session.Find("VanConfetti").GetComponent<ParticleSystem>().isPlaying);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void HoldingThroughTheCrossingCrashesAndRetryRestoresVanAndTraffic()
		{
			var game = Start();
			game.Do("hold 4");
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			Assert.Equal(Color.red, Session.Find("VanLight").GetComponent<Light>().color);
			game.Do("wait 1");
			game.Do("click RetryButton");
			Assert.Equal(Vector3.zero, At("Minivan"));
			// Retry also puts the first enemy van back at its start point and stops it until the
			// player drives again.
			Assert.Equal(new Vector3(30f, 0f, 8f), At("EnemyVan1"));
			Assert.False(Session.Find("EnemyVan1").GetComponent<VanEnemyCar>().canMove);
			game.Do("hold 4");
			Assert.True(Session.Find("Minivan").GetComponent<VanMovement>().crashed);
			// After the second crash, neither the tutorial nor the win confetti may be showing.
			Assert.True(Session.Find("VanTutorial").activeSelf == false && Session.Find("VanConfetti").GetComponent<ParticleSystem>().isPlaying == false);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void OnlyThePlayersVanStartsTheTrafficAndEnemySpeedStopsAtItsMaximum()
		{
			var game = Start();
			var car = Session.Find("EnemyVan3");
			// Raising this enemy's acceleration lets its speed reach the cap within the test's few
			// seconds.
			Kit.Set(car.GetComponent<VanEnemyCar>(), "accelerationValue", 3f);
			// An enemy van standing on the turn trigger must not start the traffic; only the
			// player's van does.
			car.transform.position = At("VanTurn");
			game.Do("wait 1");
			Assert.False(Session.Find("EnemyVan1").GetComponent<VanEnemyCar>().canMove);
			car.transform.position = new Vector3(30f, 0f, 20f);
			game.Do("hold 2");
			game.Do("wait 1");
			Assert.True(car.GetComponent<VanEnemyCar>().canMove);
			// The speed is read through Play.Get and must have stopped at 10 rather than keep
			// rising.
			Assert.Equal(10f, (float)Play.Get(car.GetComponent<VanEnemyCar>(), "moveSpeed"));
		}

		[Fact]
		public void MultiplayerWithoutFullPowerUpsFailsAtTheEndAndStays()
		{
			var game = Start();
			// The multiplayer flag sits on the LevelUIManager instance shared by the whole run, so
			// the finally block turns it off even if an assertion fails.
			LevelUIManager.Instance.isLevelMultiplayer = true;
			try
			{
				game.Do("hold 2");
				game.Do("wait 3.5");
				game.Do("hold 6");
				string output = game.Do("wait 10");
				Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
				// No "[scene]" text in ten seconds of output means the level stays put after
				// failing instead of loading another scene.
				Assert.DoesNotContain("[scene]", output);
				Assert.False(Session.Find("VanConfetti").GetComponent<ParticleSystem>().isPlaying);
			}
			finally
			{
				LevelUIManager.Instance.isLevelMultiplayer = false;
			}
		}
	}
}
