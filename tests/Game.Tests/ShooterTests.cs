/*
 * Plays the shooter level (level 8 in scene "1"): bots walk in, each red marks some of them, and
 * tapping a marked bot kills it. The tests check the win, that only bots marked on the current red
 * die while the red holds until they are down, and that ResetGame restores the bots. Dead looks
 * for the death bool in an animator's history.
 */
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ShooterTests
	{
		private static bool Dead(string bot) => Session.Find(bot).GetComponent<Animator>().history.Contains("SetBool Diying True");

		[Fact]
		public void ShootingEveryFlaggedBotOnEachRedWins()
		{
			var game = Play.Start("1", level: 8);
			var bot = Session.Find("ShooterBot1").transform;
			float z = bot.position.z;
			game.Do("wait 1");
			Assert.Contains("text=\"4\"", game.Do("show ShooterTimer"));
			// The bots walk toward lower Z in the first second, before any target is shown.
			Assert.True(bot.position.z < z);
			Assert.Contains("ShooterBot1Target inactive", game.Do("show ShooterBot1Target"));
			game.Do("wait 4.2");
			Assert.Contains("ShooterBot1Target active", game.Do("show ShooterBot1Target"));
			game.Do("tap ShooterBot1");
			game.Do("tap ShooterBot4");
			game.Do("wait 4.1");
			game.Do("tap ShooterBot2");
			game.Do("wait 3.1");
			game.Do("tap ShooterBot3");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void OnlyABotFlaggedOnThisRedDiesAndTheRedHoldsUntilAllAreDown()
		{
			var game = Play.Start("1", level: 8);
			game.Do("wait 2");
			game.Do("tap ShooterBot1");
			game.Do("wait 3.2");
			game.Do("tap ShooterBot2");
			game.Do("tap ShooterBot1");
			game.Do("wait 10");
			// Bot 1, tapped again once marked, dies. Bot 2, not marked on this red, lives, and the
			// tap prompt stays up.
			Assert.False(Dead("ShooterBot2"));
			Assert.True(Dead("ShooterBot1"));
			Assert.Contains("ShooterTapToEliminate active", game.Do("show ShooterTapToEliminate"));
			var bot = Session.Find("ShooterBot2").transform;
			float z = bot.position.z;
			game.Do("tap ShooterBot4");
			game.Do("wait 1");
			Assert.True(bot.position.z < z);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void RetryRestoresTheBots()
		{
			var game = Play.Start("1", level: 8);
			game.Do("wait 5.2");
			game.Do("tap ShooterBot1");
			GameManager.Instance.ResetGame();
			Assert.Equal(new Vector3(-4f, 1f, 30f), Session.Find("ShooterBot1").transform.position);
			Assert.Empty(Session.Find("ShooterBot1").GetComponent<Animator>().parameters);
			game.Do("wait 5.2");
			game.Do("tap ShooterBot1");
			game.Do("tap ShooterBot4");
			Assert.False(Session.Find("ShooterTapToEliminate").activeSelf);
			Assert.Empty(Engine.Errors);
		}
	}
}
