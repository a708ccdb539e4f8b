/*
 * Tests for the voting level, level 11 in scene "11", where tapping a side opens a confirmation
 * panel. Yes adds one to that side's tally and wins the level. No turns the character back, closes
 * the panel and counts nothing. Tallies are read as text from their TextMesh components.
 */
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class VoteTests
	{
		private static string Tally(string name) => Session.Find(name).GetComponent<TextMesh>().text;

		[Fact]
		public void ConfirmedVoteRaisesThatSideAndWinsTheLevel()
		{
			var game = Play.Start("11", level: 11);
			game.Do("wait 1");
			// The X tally is later compared with this O value, so both sides must start with the
			// same count.
			int start = int.Parse(Tally("OTally"));
			game.Do("tap VoteO");
			game.Do("click VoteYes");
			Assert.Equal((start + 1).ToString(), Tally("OTally"));
			Assert.Equal(start.ToString(), Tally("XTally"));
			game.Do("wait 3");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void NoTurnsBackAndReopensTheChoiceWithNothingCounted()
		{
			var game = Play.Start("11", level: 11);
			game.Do("wait 1");
			var character = Session.Find("VoteChar").transform;
			string start = Tally("XTally");
			game.Do("tap VoteX");
			game.Do("tap VoteO");
			// The question asks about ending, and during the next second the character turns to 90
			// degrees about y.
			Assert.Contains("END", Session.Find("SureQuestion").GetComponent<UnityEngine.UI.Text>().text);
			game.Do("wait 1");
			Assert.Equal(90f, character.localEulerAngles.y, 1);
			game.Do("click VoteNo");
			game.Do("wait 1");
			Assert.Equal(0f, character.localEulerAngles.y, 1);
			Assert.False(Session.Find("SurePanel").activeSelf);
			// No leaves the X tally unchanged, and a fresh tap on O opens the panel again without
			// winning the level.
			Assert.Equal(start, Tally("XTally"));
			game.Do("tap VoteO");
			Assert.True(Session.Find("SurePanel").activeSelf);
			Assert.NotEqual(GameStates.SUCCESS, GameManager.Instance.gameStates);
		}
	}
}
