/*
 * Plays the cookie level (level 2 in scene "1") through the host's text commands and checks what
 * it leaves behind. It covers the camera move on a cookie tap, the crack stages and timer, the
 * needle hold that wins or fails, the retry reset and the timer running out. Each test starts a
 * fresh session, drives it only with waits, taps, clicks and holds, then reads objects by name.
 */
using GarviLio;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CookieTests
	{
		[Fact]
		public void SelectCrackAndAShortTraceWin()
		{
			var game = Play.Start("1", level: 2);
			game.Do("wait 1.5");
			game.Do("tap Cookie2");
			game.Do("wait 0.5");
			// Half a second after the tap, the camera sits exactly on the chosen cookie's point.
			Assert.Equal(Session.Find("CookiePoint2").transform.position, Session.Find("CookieCamera").transform.position);
			game.Do("click CrackButton");
			game.Do("wait 0.5");
			// A second tap starts the stages over: the first tap's stage 2 (at 4.7 s) never comes.
			game.Do("click CrackButton");
			// Measured from the second tap, the timer is still hidden at 4.5 s, which is 5 s after
			// the first tap and so past its 4.7 s stage; the timer shows by 5 s.
			game.Do("wait 4.5");
			Assert.False(Session.Find("Timer").activeInHierarchy);
			game.Do("wait 0.5");
			Assert.True(Session.Find("Timer").activeInHierarchy);
			Assert.Equal(1.5f, Session.Find("CookieTin").transform.position.y, 3);
			game.Do("hold 1.5");
			game.Do("wait 6");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void HoldingPastTheStabilityLimitFailsAndRetryRestoresCookieAndNeedle()
		{
			var game = Play.Start("1", level: 2);
			game.Do("wait 1");
			var needle = Session.Find("Needle").GetComponent<NeedleController>();
			var hands = Session.Find("PlayerHands").GetComponent<Animator>();
			Vector3 needleStart = needle.transform.localPosition, cookieStart = Session.Find("CookieTin").transform.position;
			game.Do("click CrackButton");
			game.Do("wait 5");
			// A 3 s hold breaks the cookie, where holds of 1.5 s and 1 s win.
			game.Do("hold 3");
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			Assert.True(needle.isInputLocked);
			Assert.Contains("SetTrigger level_failed", hands.history);

			game.Do("click RetryButton");
			game.Do("wait 2");
			Assert.False(needle.isInputLocked);
			Assert.Equal(needleStart, needle.transform.localPosition);
			Assert.Equal(0, needle.m_Animator.GetInteger("NeedleCount"));
			Assert.Equal(0, hands.GetInteger("ObjCount"));
			Assert.Equal(cookieStart, Session.Find("CookieTin").transform.position);
			Assert.True(Session.Find("Cookie1").activeInHierarchy);
			Assert.False(Session.Find("Timer").activeInHierarchy);

			game.Do("click CrackButton");
			game.Do("wait 5");
			game.Do("hold 1");
			game.Do("wait 6");
			Assert.Equal(GameStates.SUCCESS, GameManager.Instance.gameStates);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TimerRunningOutFailsOnce()
		{
			var game = Play.Start("1", level: 2);
			game.Do("wait 1");
			game.Do("click CrackButton");
			// The click came 1 s in, and 33 s later the level is still running; the next 2 s bring
			// the fail and its logged line.
			game.Do("wait 33");
			Assert.Equal(GameStates.PLAY, GameManager.Instance.gameStates);
			Assert.Contains("HATA", game.Do("wait 2"));
			Assert.Equal(GameStates.FAIL, GameManager.Instance.gameStates);
			Assert.Equal("00:00", Session.Find("Timer").GetComponent<UnityEngine.UI.Text>().text);
			// A further wait logs nothing more, so the timeout is reported once.
			Assert.DoesNotContain("HATA", game.Do("wait 2"));
		}
	}
}
