/*
 * Plays the slap level (level 7 in scene "1"), where Space stops a crosshair on Z, then on X, then
 * a turning ring. The tests check that three stops inside their windows win, that the ring halts
 * on its own and a late stop fails, and that retry begins a fresh try.
 */
using System;
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DdakjiTests
	{
		private static Vector3 Crosshair => Session.Find("Crosshair").transform.position;

		private static float Ring => Session.Find("Ring").transform.eulerAngles.z;

		/// <summary>Watches frame by frame, as a player with `show`, and presses Space once the stop would land.</summary>
		private static void StopWhen(Session game, Func<bool> inside)
		{
			// The loop runs at most 600 frames of 0.016 s, about 9.6 s. Space is pressed even if
			// the condition never came true, so a missed window shows up as a failed level, not a
			// hang.
			for (int i = 0; i < 600 && !inside(); i++)
				game.Do("wait 0.016");
			game.Do("key Space");
		}

		private static Session StopCrosshair()
		{
			var game = Play.Start("1", level: 7);
			game.Do("wait 1");
			StopWhen(game, () => Math.Abs(Crosshair.z + 0.1f) < 0.03f);
			float x = Crosshair.x;
			StopWhen(game, () => Math.Abs(Crosshair.x - 0.1f) < 0.1f);
			// The Z stop starts the X shuttle: the crosshair has moved along X.
			Assert.NotEqual(x, Crosshair.x);
			return game;
		}

		[Fact]
		public void ThreeStopsInsideTheirWindowsWinTheSlap()
		{
			var game = StopCrosshair();
			// The ring's window is read from its Z Euler angle, between 202 and 208 degrees.
			StopWhen(game, () => Ring > 202f && Ring < 208f);
			game.Do("wait 7");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.True(Session.Find("DdakjiCard").activeSelf);
			Assert.Equal(1, Session.Find("DdakjiPlayer").GetComponent<Animator>().GetInteger("slap"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheRingStopsAfterThreeQuartersAndALateStopFailsThenRetryStartsANewTry()
		{
			var game = StopCrosshair();
			game.Do("wait 5");
			float stopped = Ring;
			game.Do("wait 1");
			Assert.Equal(stopped, Ring);
			game.Do("key Space");
			game.Do("wait 0.5");
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);

			game.Do("click RetryButton");
			float z = Crosshair.z;
			game.Do("wait 0.5");
			var gameplay = Session.Find("DdakjiGameplay").GetComponent<DdakjiGameplay>();
			Assert.Equal(DdakjiGameplay.GameState.MoveOnZAxis, gameplay.state);
			Assert.Equal(0, gameplay.correctionCounter);
			Assert.NotEqual(z, Crosshair.z);
			Assert.NotEqual(stopped, Ring);
			Assert.Empty(Engine.Errors);
		}
	}
}
