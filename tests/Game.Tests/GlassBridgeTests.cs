/*
 * Plays the glass bridge level (level 6 in scene "1") over two rows of left and right panes, with
 * the seed choosing which pane breaks. Breaks reads a pane's marker object, GlassPane plus its
 * name, while the GlassPanel objects are the glass itself. Cross picks a mannequin and jumps the
 * rows. The tests check the win, the fall, the retry reset, that one pane breaks per seed, and the
 * chosen mannequin.
 */
using System.Collections.Generic;
using System.Linq;
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GlassBridgeTests
	{
		private static readonly string[] Panes = { "0L", "0R", "1L", "1R" };

		private static Session Start(int seed = 1)
		{
			var game = Play.Start("1", level: 6, seed: seed);
			game.Do("wait 0.5");
			return game;
		}

		private static bool Breaks(string pane) => Session.Find("GlassPane" + pane).activeSelf;

		/// <summary>Chooses a mannequin, opens stage two, then jumps row by row: onto the breaking glass of a row when wanted, else onto a safe one.</summary>
		private static void Cross(Session game, bool toBreak)
		{
			game.Do("tap L_button");
			game.Do("click GlassSelectButton");
			foreach (var row in new[] { "0", "1" })
			{
				// Example with one breaking pane, 1R under seed 3: row 0 has none, so both choices
				// jump left. In row 1, toBreak picks right and falls, while the safe path picks
				// left.
				bool left = toBreak ? !Breaks(row + "R") : !Breaks(row + "L");
				game.Do("click " + (left ? "LeftJump" : "RightJump"));
				game.Do("wait 2.5");
				if (GameManager.Instance.gameStates == GameStates.FAIL) return;
			}
		}

		[Fact]
		public void SafeGlassOfEveryRowWins()
		{
			var game = Start();
			Cross(game, false);
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Equal(6f, Session.Find("GlassPlayer").transform.position.z);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void BreakingGlassBreaksFailsAndRetryRestoresTheBridge()
		{
			var game = Start(3);
			Cross(game, true);
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			Assert.Equal(-0.5f, Session.Find("GlassDeck").transform.localPosition.y);
			Assert.False(Session.Find("GlassPanel1R").activeSelf);
			// Reads a private counter by reflection; after the fall it stands at 2.
			Assert.Equal(2, Play.Get(Session.Find("GlassPanes").GetComponent<SquidRandomGlass>(), "arrayCounter"));

			game.Do("click RetryButton");
			game.Do("wait 0.5");
			Assert.Equal(0f, Session.Find("GlassDeck").transform.localPosition.y);
			Assert.All(Panes, p => Assert.True(Session.Find("GlassPanel" + p).activeSelf));
			Assert.True(Session.Find("GlassSelectButton").activeSelf);
			Assert.Equal(Vector3.zero, Session.Find("GlassPlayer").transform.position);
			Cross(game, false);
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void EveryPaneCanBreakAndExactlyOneDoes()
		{
			var seen = new HashSet<string>();
			// Over twenty seeds, each must mark exactly one pane, and together they must mark all
			// four.
			for (int seed = 1; seed <= 20; seed++)
			{
				Start(seed);
				seen.Add(Assert.Single(Panes, Breaks));
			}
			Assert.Equal(Panes.Length, seen.Count);
		}

		[Fact]
		public void StageTwoRightAfterTheTapGivesThePlayerTheChosenMannequin()
		{
			var game = Start();
			game.Do("tap R_button");
			game.Do("click GlassSelectButton");
			Assert.Equal("Manequin_2/Animators/Manequin_2", Session.Find("GlassPlayer").GetComponent<Animator>().runtimeAnimatorController.name);
		}
	}
}
