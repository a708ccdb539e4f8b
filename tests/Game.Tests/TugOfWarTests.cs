/*
 * Tests for the tug-of-war level, level 3 of scene "1"… wait
 */
using System.Linq;
using GarviLio;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class TugOfWarTests
	{
		/// <summary>
		/// Camera position while the path is held, which it keeps until a bubble is tapped.
		/// </summary>
		private static readonly Vector3 Held = new Vector3(0f, 3.5f, -8f);

		/// <summary>Waits for a bubble of that kind ("Good" or "Bad") to open and names it.</summary>
		private static string Bubble(Session game, string kind)
		{
			// The check runs before each half-second wait, so twenty tries cover about ten seconds
			// of play; a name is returned only when both the numbered bubble and its child of that
			// kind, such as "TugBubble2Good", are active.
			for (int n = 0; n < 20; n++, game.Do("wait 0.5"))
			{
				var b = Enumerable.Range(1, 6).Select(i => "TugBubble" + i).FirstOrDefault(s => Session.Find(s).activeSelf && Session.Find(s + kind).activeSelf);
				if (b != null) return b;
			}
			return null;
		}

		/// <summary>
		/// A character counts as falling once its Animator has been switched off.
		/// </summary>
		private static bool Falling(string name) => !Session.Find(name).GetComponent<Animator>().enabled;

		/// <summary>Plays on until the level has a result (a win loads the next level a little later).</summary>
		private static void UntilResult(Session game)
		{
			// At most forty quarter-second waits, about ten seconds, then it returns even if no
			// result has come.
			for (int n = 0; n < 40 && GameManager.Instance.gameStates != GameStates.SUCCESS && GameManager.Instance.gameStates != GameStates.FAIL; n++)
				game.Do("wait 0.25");
		}

		[Theory]
		[InlineData("Good", GameStates.SUCCESS, "TugEnemy", "TugPlayer")]
		[InlineData("Bad", GameStates.FAIL, "TugPlayer", "TugEnemy")]
		public void TappedBubbleDropsOneSideAndEndsTheLevel(string kind, GameStates result, string falls, string stands)
		{
			var game = Play.Start("3", level: 3);
			game.Do("tap " + Bubble(game, kind));
			UntilResult(game);
			Assert.Equal(result, GameManager.Instance.gameStates);
			Assert.True(Falling(falls));
			Assert.False(Falling(stands));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void BadThenGoodBubbleEndsTheTryOnceWithTheScreenOfItsState()
		{
			var game = Play.Start("3", level: 3);
			game.Do("tap " + Bubble(game, "Bad"));
			game.Do("tap " + Bubble(game, "Good"));
			UntilResult(game);
			game.Do("wait 1");
			var screen = GameManager.Instance.gameStates == GameStates.SUCCESS ? "SuccessScreen" : "FailScreen";
			// Of the two screens, only the one matching the final state may be active, so the
			// first result's screen is not left showing.
			Assert.Equal(new[] { screen }, new[] { "SuccessScreen", "FailScreen" }.Where(s => Session.Find(s).activeSelf));
		}

		[Fact]
		public void PathHoldsUntilABubbleIsTappedAndATapOnACharacterDropsOnlyIt()
		{
			var game = Play.Start("3", level: 3);
			// Twelve seconds with no tap shows the camera stays held rather than moving on.
			game.Do("wait 12");
			var camera = Session.Find("TugCamera").transform;
			Assert.Equal(Held, camera.position);
			game.Do("tap TugEnemy");
			Assert.True(Falling("TugEnemy"));
			Assert.False(Falling("TugPlayer"));
			game.Do("wait 3");
			Assert.Equal(Held, camera.position);
			game.Do("tap " + Bubble(game, "Good"));
			game.Do("wait 1");
			Assert.NotEqual(Held, camera.position);
		}

		[Fact]
		public void BubbleOpensAtItsLocalPointTappableAgainAndClosesWhenLeft()
		{
			var game = Play.Start("3", level: 3);
			var name = Bubble(game, "Bad");
			game.Do("tap " + name);
			game.Do("wait 0.5");
			var bubble = Session.Find(name);
			Assert.False(bubble.activeSelf);
			// Reopening the bubble directly, with a point and a power type, must place it at that
			// local position with z of 0 and make its button tappable again.
			bubble.GetComponent<PowerUpBubbles>().OpenBubble(new Vector2(300f, 900f), PowerUpBubbles.PowerType.PowerUP);
			Assert.Equal(new Vector3(300f, 900f, 0f), bubble.transform.localPosition);
			Assert.True(bubble.GetComponent<Button>().interactable);
			// Left alone, the reopened bubble closes itself within about three seconds.
			game.Do("wait 3.1");
			Assert.False(bubble.activeSelf);
		}

		[Fact]
		public void RetryStartsThePathAgainWithTheSidesStandingAndABadFirstBubble()
		{
			var game = Play.Start("3", level: 3);
			game.Do("tap " + Bubble(game, "Bad"));
			UntilResult(game);
			game.Do("wait 1");
			game.Do("click RetryButton");
			// After a retry the camera is back at its start point, the enemy's side object is
			// hidden again, and a bad bubble still comes first.
			Assert.Equal(new Vector3(0f, 3f, -14f), Session.Find("TugCamera").transform.position);
			Assert.False(Session.Find("TugEnemySide").activeSelf);
			Assert.False(Falling("TugPlayer"));
			Assert.NotNull(Bubble(game, "Bad"));
			game.Do("wait 10");
			Assert.Equal(Held, Session.Find("TugCamera").transform.position);
			Assert.Empty(Engine.Errors);
		}
	}
}
