/*
 * Checks the game's calls to outside services as the host logs them: analytics events on a win and
 * on quit, the Graph request menu's answers, and DataModel settings read back from PlayerPrefs.
 */
using GarviLio;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SdkTests
	{
		[Fact]
		public void WinningALevelSendsItsAppsFlyerAndFacebookEvents()
		{
			var game = Play.Start("11", level: 11);
			game.Do("wait 1");
			game.Do("tap VoteO");
			string said = game.Do("click VoteYes") + game.Do("wait 3");
			Assert.Contains("[appsflyer] level_complete {level=11}", said);
			Assert.Contains("_Completed 1 {Level_Number=", said);
			Assert.Contains("[appsflyer] quit_time {level=", game.Do("quit"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ScreenshotUploadAndGraphRequestShowTheirAnswers()
		{
			var game = Play.Start("GraphRequest");
			game.Do("wait 0.1");
			Assert.Contains("[menu] result: {\"query\":\"me/photos\",\"method\":\"POST\",\"form\":{\"image\":", game.Do("click Take and Upload Screenshot"));
			game.Do("type Request /me?fields=id,name");
			Assert.Contains("[menu] result: {\"query\":\"/me?fields=id,name\"", game.Do("click Send Request"));
			game.Do("type Request");
			// An empty Request field gives an error answer instead of a request.
			Assert.Contains("[menu] result: error empty query", game.Do("click Send Request"));
		}

		[Fact]
		public void SettingsReturnTheirDefaultsUntilSavedThenWhatWasSaved()
		{
			Play.Start("1");
			Assert.Equal(new[] { 200, 400, 750, 1200, 1800 }, DataModel.UpgradeDogCosts);
			Assert.Equal(30f, DataModel.AdsTime);
			DataModel.UpgradeDogCosts = new[] { 1, 2 };
			DataModel.AdsTime = 45f;
			// Index 2 is set in a pipe-joined list of eight slots: 0|0|1|0|0|0|0|0.
			DataModel.SaveAtIndex("Flags", true, 2);
			DataModel.Save("Coins", 5);
			// This second save, with its two extra flags, leaves the stored 5 in place.
			DataModel.Save("Coins", 1, false, true);
			Assert.Equal(new[] { 1, 2 }, DataModel.UpgradeDogCosts);
			Assert.Equal(45f, DataModel.AdsTime);
			Assert.Equal("0|0|1|0|0|0|0|0", PlayerPrefs.GetString("Flags"));
			Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		}
	}
}
