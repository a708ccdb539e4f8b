/*
 * Checks that the game opens on the splash scene, is still there after six seconds, and has moved
 * to scene "1" by eight seconds.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void SplashHandsOnToTheSavedLevelScene()
		{
			var game = Play.Start();
			Assert.Equal("Splash", Engine.CurrentScene);
			game.Do("wait 6");
			Assert.Equal("Splash", Engine.CurrentScene);
			game.Do("wait 2");
			Assert.Equal("1", Engine.CurrentScene);
			Assert.Empty(Engine.Errors);
		}
	}
}
