/*
 * Plays the sniper scene GamePlay, entered through the mission modes' Play, and checks its timer,
 * targets, pause menu, player damage and the progress each series stores when a level ends.
 * ToSniper returns a Session already in GamePlay. Daily rewrites the stored series after the scene
 * has loaded, so the level ends as part of the Daily series.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The sniper level (scene GamePlay): play, pause and player damage, and the rules of GamePlayController, PauseMenu and PlayerDamage.</summary>
public class SniperTests
{
	/// <summary>From the main menu, Mission modes' Play of the rifle (Primary) or shotgun (Support) series.</summary>
	static Session ToSniper(string mode = "rifle")
	{
		Session s = new Session().ToMainMenu();
		// Rifle is the mode already chosen, so that branch only runs a frame; shotgun first
		// switches the mode.
		s.Run(mode == "rifle" ? "frames 1" : "press MissionSelection DrawingUI_shotgun", "press MissionSelection PlayGame", "wait 1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		return s;
	}

	/// <summary>No menu stores the Daily series: a test ends the level under it.</summary>
	static void Daily()
	{
		PlayerPrefs.SetString("GPSeries", "Daily");
		PlayerPrefs.SetInt("Daily_Level", 1);
		PlayerPrefs.SetInt("Daily_LevelComp", 2);
	}

	static string Text(Session s, string name) { return s.Get<Text>(name).text; }

	[Fact]
	public void PlayShowsLevelCountsDownAndCompletes()
	{
		using (Session s = ToSniper())
		{
			Assert.NotNull(s.Find("Level_1"));
			Assert.Null(s.Find("Level_2"));
			// Shooting the second chief wins level 1: GameUp and LevelComp 3 are stored and the
			// result menu appears.
			s.Run("press Hint PopUpAction", "wait 3", "press GamePlayController getHitPoint Chief", "press GamePlayController getTarget 1");
			Assert.Equal("00:1:56", Text(s, "GameTimerTxt"));
			Assert.Equal("Chief Shot", Text(s, "hitText"));
			Assert.Equal("2", Text(s, "targetText"));
			s.Run("press GamePlayController getTarget 2", "wait 3");
			Assert.Equal("GameUp", PlayerPrefs.GetString("GameStatus"));
			Assert.Equal(3, PlayerPrefs.GetInt("Primary_LevelComp"));
			Assert.NotNull(s.Find("GameUp Menu"));
			// The next level in the same run counts down too.
			s.Run("press GameUp_Menu collectReward", "wait 3", "press MissionSelection PlayGame", "wait 3");
			Assert.NotNull(s.Find("Level_2"));
			Assert.Equal("00:2:27", Text(s, "GameTimerTxt"));
		}
	}

	[Fact]
	public void PauseStopsTheTimerAndTheSliderSetsSensitivity()
	{
		using (Session s = ToSniper())
		{
			GamePlayController gc = s.Any<GamePlayController>();
			s.Run("wait 2");
			Assert.Equal(120f, gc.time); // the first run's Sensitivity Option popup pauses
			s.Run("press Hint PopUpAction", "press GamePlayController Hud pause", "press PauseMenu setValue 4.5");
			float t = gc.time;
			s.Run("wait 2");
			// While paused the timer holds. setValue has set the look sensitivity that
			// MouseLooking reads.
			Assert.Equal(t, gc.time);
			Assert.Equal(4.5f, s.Any<MouseLooking>().sensitivityY);
			s.Run("press PauseMenu ClickButton resume", "wait 1");
			Assert.Null(s.Find("PauseMenu"));
			Assert.True(gc.time < t);
		}
	}

	[Fact]
	public void DamageFlashesAndUnderOneHealthFails()
	{
		using (Session s = ToSniper())
		{
			s.Run("press Hint PopUpAction", "press Player Damage 30");
			// Health is out of 100, so a 30 hit fills the bar to 0.7 and flashes the blood image,
			// which fades out within 2.1 seconds. 69.5 more leaves 0.5, under one, so the level
			// fails and returns to Main.
			Assert.Equal(0.7f, s.Get<Image>("HealthBar").fillAmount, 3);
			Assert.Equal(1f, s.Get<Image>("bloodEffect").crossFadeAlpha);
			s.Run("wait 2.1");
			Assert.Equal(0f, s.Get<Image>("bloodEffect").crossFadeAlpha);
			s.Run("press Player Damage 69.5");
			Assert.Equal(0f, s.Get<Image>("HealthBar").fillAmount);
			s.Run("wait 2");
			Assert.Equal("Main", Application.loadedLevelName);
			Assert.Equal("GameOver", PlayerPrefs.GetString("GameStatus"));
		}
	}

	[Theory]
	[InlineData("rifle", "Primary", "", 0)]
	[InlineData("shotgun", "Support", "", 1)]
	[InlineData("rifle", "Daily", "Done", 0)]
	public void CompletingStoresProgressPerSeries(string mode, string series, string mission, int contracts)
	{
		using (Session s = ToSniper(mode))
		{
			// Each series keeps its own LevelComp. The shotgun's Support series also adds a
			// contract, and Daily marks the daily mission Done.
			if (series == "Daily") Daily();
			s.Run("press Hint PopUpAction", "press GamePlayController getTarget 3");
			Assert.Equal(3, PlayerPrefs.GetInt(series + "_LevelComp"));
			Assert.Equal(mission, PlayerPrefs.GetString("DailyMission"));
			Assert.Equal(contracts, PlayerPrefs.GetInt("GameContracts"));
		}
	}

	[Fact]
	public void TimeRunningOutFailsTheDailyMission()
	{
		using (Session s = ToSniper())
		{
			Daily();
			// Done is set first so the time-out can be seen turning it to NotDone. After 118
			// seconds the 120-second timer has not run out. Three more end the level as failed
			// without raising Daily's progress.
			GameConstants.setDailyMission("Done");
			s.Run("press Hint PopUpAction", "wait 118");
			Assert.Equal("GamePlay", Application.loadedLevelName);
			s.Run("wait 3");
			Assert.Equal("GameOver", PlayerPrefs.GetString("GameStatus"));
			Assert.Equal("NotDone", PlayerPrefs.GetString("DailyMission"));
			Assert.Equal(2, PlayerPrefs.GetInt("Daily_LevelComp"));
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}

	[Fact]
	public void BonusAddsUpApartFromScore()
	{
		using (Session s = ToSniper())
		{
			GamePlayController gc = s.Any<GamePlayController>();
			// Each call adds its first number to the score and its second to the bonus: 50 + 40 =
			// 90 score and 25 + 10 = 35 bonus, both shown on the result screen.
			gc.addScoreBonus(50, 25);
			gc.addScoreBonus(40, 10);
			Assert.Equal("90", Text(s, "scoreTxt"));
			s.Run("press Hint PopUpAction", "press GamePlayController getTarget 3", "wait 3");
			Assert.Equal("35", Text(s, "BonusRewardCash"));
			Assert.Equal("90", Text(s, "ScoreTxt"));
		}
	}

	[Theory]
	[InlineData("replay", "GamePlay", "")]
	[InlineData("main", "Main", "NONE")]
	public void PauseMenuReplayAndMain(string button, string scene, string status)
	{
		using (Session s = ToSniper())
		{
			// Replay reloads GamePlay with GameStatus empty and keeps the sensitivity just set.
			// Main stores NONE and goes back to Main.
			s.Run("press Hint PopUpAction", "press GamePlayController Hud pause", "press PauseMenu setValue 3", "press PauseMenu ClickButton " + button, "wait 2");
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(status, PlayerPrefs.GetString("GameStatus"));
			if (scene == "GamePlay") Assert.Equal(3f, s.Any<MouseLooking>().sensitivityX);
		}
	}
}
