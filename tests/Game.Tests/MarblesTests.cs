/*
 * Plays the marbles level (level 4 in scene "4"). After the hands button the player guesses even
 * or odd: a right guess keeps the marbles and a wrong one loses two. The tests check the win, the
 * loss down to none with the retry reset, and an odd-sized set. Kept counts the player's marble
 * scripts that are active.
 */
using System.Linq;
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MarblesTests
	{
		private static MarbleInputManager Marbles => Session.Find("MarblesInput").GetComponent<MarbleInputManager>();

		private static int Kept => Marbles.marbleScript.Count(m => m.GetActive());

		private static Session Start()
		{
			var game = Play.Start("4", level: 4);
			game.Do("wait 1");
			return game;
		}

		private static void Guess(Session game, params string[] buttons)
		{
			game.Do("click MarblesHandsButton");
			game.Do("wait 3.5");
			for (int i = 0; i < buttons.Length; i++)
			{
				// The next buttons open 2.2 s after a right guess, 3.5 s after a wrong one.
				if (i > 0) game.Do("wait 2.5");
				game.Do("click Marbles" + buttons[i] + "Button");
				game.Do("wait 1");
			}
		}

		[Fact]
		public void RightGuessesThroughBothStagesWin()
		{
			var game = Start();
			Guess(game, "Even", "Even", "Done");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Equal(4, Kept);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void EachWrongGuessLosesTwoMarblesUntilNoneIsLeftAndRetryStartsWithAll()
		{
			var game = Start();
			Guess(game, "Odd");
			// One wrong guess from four leaves 2, also saved under AmountOfMarbles, and play goes
			// on.
			Assert.Equal((2, 2, GameStates.PLAY), (Kept, PlayerPrefs.GetInt("AmountOfMarbles"), GameManager.Instance.gameStates));
			game.Do("wait 2.5");
			Assert.True(Session.Find("MarblesOddButton").activeSelf);
			game.Do("click MarblesOddButton");
			game.Do("wait 1");
			Assert.Equal((0, GameStates.FAIL), (Kept, GameManager.Instance.gameStates));
			game.Do("click RetryButton");
			Assert.Equal(4, Kept);
			Assert.All(Marbles.Marbles_Enemy, m => Assert.True(m.activeSelf));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void WithAnOddCountTheLastPairIsHiddenAndOddIsRight()
		{
			var game = Start();
			// Cutting both arrays to three and refreshing the level hides index 2 of each; a
			// single Odd guess then wins.
			Marbles.Marbles = Marbles.Marbles.Take(3).ToArray();
			Marbles.Marbles_Enemy = Marbles.Marbles_Enemy.Take(3).ToArray();
			Session.Find("Marbles").GetComponent<MarbleLevelManager>().OnLevelRefresh();
			Assert.False(Marbles.Marbles[2].activeSelf || Marbles.Marbles_Enemy[2].activeSelf);
			Guess(game, "Odd");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
		}
	}
}
