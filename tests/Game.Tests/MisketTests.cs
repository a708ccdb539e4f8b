/*
 * Plays the marble shooting level (level 5 in scene "5", seed 4) with drags on the screen. A hit
 * moves the camera and arms the next target, five hits win, a miss fails, and too short a drag
 * cancels the shot. Armed reads whether a target's sphere collider is a trigger.
 */
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MisketTests
	{
		private static Vector3 Camera => Session.Find("MisketCamera").transform.position;

		private static bool Armed(int target) => Session.Find("MisketTarget" + target).GetComponent<SphereCollider>().isTrigger;

		/// <summary>Seed 4 rolls 8 or 9 for the start, the roll that once left shooting off.</summary>
		private static Session Start()
		{
			var game = Play.Start("5", level: 5, seed: 4);
			game.Do("wait 1");
			return game;
		}

		/// <summary>A drag from (540, 1000) to (x, y) and release; a pull of 180 px down aims at the target.</summary>
		private static void Shoot(Session game, int x = 540, int y = 820, string wait = "wait 2")
		{
			game.Do("press 540 1000");
			game.Do("move " + x + " " + y);
			game.Do("release");
			game.Do(wait);
		}

		[Fact]
		public void HitsAdvanceTheRoundsToSuccess()
		{
			var game = Start();
			var first = Camera;
			Shoot(game);
			Assert.NotEqual(first, Camera);
			Assert.True(Armed(2) && !Armed(1));
			// The first hit and three more leave play running; the fifth hit wins.
			for (int i = 0; i < 3; i++) Shoot(game);
			Assert.Equal(GameStates.PLAY, GameManager.Instance.gameStates);
			Shoot(game);
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AMissFailsAndRetryStartsAtTheFirstTarget()
		{
			var game = Start();
			var first = Camera;
			Shoot(game);
			// A 60 px pull fires but misses, and the longer wait lets the miss end the level.
			Shoot(game, 540, 940, "wait 4");
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			game.Do("click RetryButton");
			Assert.Equal(first, Camera);
			Assert.True(Armed(1) && !Armed(2) && Session.Find("MisketLife1").activeSelf);
			Shoot(game);
			Assert.Equal((GameStates.PLAY, true), (GameManager.Instance.gameStates, Armed(2)));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AWeakDragCancelsTheShotAndTheNextCanStillShoot()
		{
			var game = Start();
			// A 40 px pull is too weak: no marble flies and target 1 stays armed.
			Shoot(game, 540, 960);
			Assert.False(Session.Find("MisketMarble").activeSelf);
			Assert.True(Armed(1));
			Shoot(game);
			Assert.True(Armed(2));
		}
	}
}
