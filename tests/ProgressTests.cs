/*
 * Drives the game from its main menu with typed commands, then checks the PlayerPrefs values,
 * scene names and UI texts each step leaves behind. Every test opens a fresh Session that has
 * already reached Main. Several tests seed PlayerPrefs the way a finished level or a past day
 * would, through BackInMain, which reloads Main so the menu is built from those values. Result
 * writes one fixed level result: 150 cash, 2 gold, 25 XP, 40 bonus and a 300 score. The reward
 * tests check sums built from those amounts. The checks cover season unlocking, level and mode
 * choice, energy, daily tasks, collecting and doubling rewards, the review prompt, tutorials, the
 * leaderboard and start-up reporting.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Seasons, levels, mission modes, daily tasks, results, tutorial and services.</summary>
public class ProgressTests
{
	/// <summary>Stores what a run left behind (a level's result, play time, a day), then Main loads again.</summary>
	static void BackInMain(Session s, Action store)
	{
		// Storing comes before the reload, so Main starts with the new values in PlayerPrefs;
		// storing after the load would leave the menu showing the old state.
		store();
		Application.LoadLevel("Main");
		// One second lets the loaded scene start before the caller asserts on it.
		s.Run("wait 1");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	/// <summary>A level's result as the levels store it.</summary>
	static void Result(string status)
	{
		// GameUp marks a won level and GameOver a failed one. The other keys are the amounts the
		// result screen pays out.
		PlayerPrefs.SetString("GameStatus", status);
		PlayerPrefs.SetInt("CashReward", 150);
		PlayerPrefs.SetInt("GoldReward", 2);
		PlayerPrefs.SetInt("XpReward", 25);
		PlayerPrefs.SetInt("LevelBonus", 40);
		PlayerPrefs.SetInt("PlayerGameScore", 300);
	}

	/// <summary>
	/// Get dereferences whatever Find returns, so a name with no object throws instead of returning
	/// null.
	/// </summary>
	static string Text(Session s, string name) { return s.Get<Text>(name).text; }

	[Fact]
	public void SeasonShowsItsWeatherAndOpensItsLevels()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// Snow starts locked, so selecting it opens the purchase popup instead of its levels.
			s.Run("press MainMenu actionOfButton \"play_to_levels\"", "press SeasonSelection selectSeason snow", "wait 1");
			Assert.Equal("Season Locked", Text(s, "title"));
			// Spring is open from the start. Selecting it stores GPSeason, fades the level list in
			// and fills it with 25 level buttons.
			s.Run("press PopUp(Clone) closePopUp", "press SeasonSelection selectSeason spring", "wait 1");
			Assert.Equal("25\u00B0 C", Text(s, "temperatureText"));
			Assert.Equal("Spring", PlayerPrefs.GetString("GPSeason"));
			Assert.Equal(1f, s.Get<CanvasGroup>("LevelSelection").alpha);
			Assert.Equal(25, s.Find("Levels").transform.childCount);
		}
	}

	/// <summary>
	/// Unlocking snow takes 200 gold. With 201 it unlocks and leaves 1. With 199 it stays locked,
	/// the gold is untouched and the popup's action turns to nogold.
	/// </summary>
	[Theory]
	[InlineData(201, "unlocked", 1)]
	[InlineData(199, "locked", 199)]
	public void LockedSeasonCostsTwoHundredGold(int gold, string snow, int goldAfter)
	{
		using (Session s = new Session().ToMainMenu())
		{
			PlayerPrefs.SetInt("total_gold", gold);
			s.Run("press SeasonSelection selectSeason snow", "press PopUp(Clone) PopUpAction", "wait 1");
			Assert.Equal(snow, PlayerPrefs.GetString("snow"));
			Assert.Equal(goldAfter, PlayerPrefs.GetInt("total_gold"));
			if (gold < 200) Assert.Equal("nogold", s.Any<PopUp>().action);
		}
	}

	[Fact]
	public void PickedLevelStoresItsTargetsAndLoadsTheStealthLevel()
	{
		using (Session s = new Session().ToMainMenu())
		{
			s.Run("press SeasonSelection selectSeason spring", "wait 1", "press Level_3 onClick");
			Assert.False(PlayerPrefs.HasKey("GPSeries")); // level 3 is not open yet
			// Level 1's press writes the mission: series, level, chiefs to shoot, 120 seconds and
			// its rewards. The stealth scene loads two seconds later. LevelComp 2 is one past the
			// level picked.
			s.Run("press Level_1 onClick");
			Assert.Equal("Sniper", PlayerPrefs.GetString("GPSeries"));
			Assert.Equal(1, PlayerPrefs.GetInt("SpringSniper_Level"));
			Assert.Equal(2, PlayerPrefs.GetInt("SpringSniper_LevelComp"));
			Assert.Equal("Chiefs", PlayerPrefs.GetString("GPTarget"));
			Assert.Equal(1, PlayerPrefs.GetInt("GPChiefs"));
			Assert.Equal(120f, PlayerPrefs.GetFloat("GPTime"));
			Assert.Equal(100, PlayerPrefs.GetInt("CashReward"));
			Assert.Equal(20, PlayerPrefs.GetInt("XpReward"));
			s.Run("wait 2");
			Assert.Equal("GamePlayZalrotro", Application.loadedLevelName);
		}
	}

	[Fact]
	public void LevelsUpToTheUnlockedCountArePlayable()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// LevelComp 4 opens levels 1 to 3. A button is interactable only when its number is
			// below the stored count.
			PlayerPrefs.SetInt("AutumnSniper_LevelComp", 4);
			PlayerPrefs.SetString("autumn", "unlocked");
			s.Run("press SeasonSelection selectSeason autumn", "wait 1");
			Assert.Equal(new[] { true, true, true, false, false, false },
				Enumerable.Range(1, 6).Select(i => s.Get<Button>("Level_" + i).interactable).ToArray());
			s.Run("press Level_2 onClick");
			Assert.Equal(4, PlayerPrefs.GetInt("AutumnSniper_LevelComp")); // an earlier level keeps the progress
			Assert.Equal(2, PlayerPrefs.GetInt("AutumnSniper_Level"));
		}
	}

	[Fact]
	public void ModePlaysTheSeriesCurrentLevel()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// Primary_LevelComp 3 makes level 2 the series' current level, shown as 2 of 6.
			BackInMain(s, () => PlayerPrefs.SetInt("Primary_LevelComp", 3)); // level 1 won
			Assert.Equal("2/6", Text(s, "currentLevel_info"));
			// Play spends energy, leaving 9, and writes the current level's mission: for Primary
			// level 2, 4 chiefs, 150 seconds and 200 cash.
			s.Run("press MissionSelection PlayGame");
			Assert.Equal(9, PlayerPrefs.GetInt("curr_energy"));
			Assert.Equal(200, PlayerPrefs.GetInt("CashReward"));
			Assert.Equal("Primary", PlayerPrefs.GetString("GPSeries"));
			Assert.Equal(2, PlayerPrefs.GetInt("Primary_Level"));
			Assert.Equal(4, PlayerPrefs.GetInt("GPChiefs"));
			Assert.Equal(150f, PlayerPrefs.GetFloat("GPTime"));
			s.Run("wait 1");
			Assert.Equal("GamePlay", Application.loadedLevelName);
		}
	}

	[Fact]
	public void NoEnergyOffersTheEnergyPurchase()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// With no energy, Play opens the Low Energy popup. Its action tries to buy energy, and
			// without the cash a second popup says so. Energy stays 0, no mission is stored and
			// the game stays in Main.
			PlayerPrefs.SetInt("curr_energy", 0);
			s.Run("press MissionSelection DrawingUI_shotgun", "press MissionSelection PlayGame");
			Assert.Equal("Low Energy", Text(s, "title"));
			s.Run("press PopUp(Clone) PopUpAction", "wait 1");
			Assert.Equal("Insufficient Cash", Text(s, "title"));
			Assert.Equal(0, PlayerPrefs.GetInt("curr_energy"));
			Assert.False(PlayerPrefs.HasKey("CashReward"));
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TimerTaskCountsDownToClaim()
	{
		using (Session s = new Session().ToMainMenu())
		{
			BackInMain(s, () => PlayerPrefs.SetFloat("Timer", 598)); // played nearly ten minutes
			s.Run("press MainMenu actionOfButton \"game_tasks\"", "press Play_for_10_minutes_Taskday_1 ActionBtn");
			Assert.Equal("Task is in progress!", Text(s, "title"));
			// The two seconds waited carry the stored 598 past 600, ten minutes, so the task's
			// button turns to Claim.
			s.Run("press TaskNotDone PopUpAction", "wait 2");
			Assert.Equal("Claim", s.Find("Play for 10 minutes_Taskday_1").GetComponentInChildren<Button>().GetComponentInChildren<Text>().text);
			// Claiming pays 125 cash, so the 175 asserted means 50 was there before. A later press
			// finds the task already claimed.
			s.Run("press Play_for_10_minutes_Taskday_1 ActionBtn", "wait 1");
			Assert.Equal("Congrats! You got 125 Cash Reward!", Text(s, "msg"));
			Assert.Equal(175, PlayerPrefs.GetInt("total_cash"));
			s.Run("press TaskDone PopUpAction", "press Play_for_10_minutes_Taskday_1 ActionBtn");
			Assert.Equal("Already Claimed", Text(s, "title"));
		}
	}

	[Theory]
	[InlineData(2, "2/3", "Task is in progress!", 1)]
	[InlineData(3, "3/3", "Task Completed!", 3)]
	public void KillTaskCountsTheDaysKills(int kills, string status, string title, int gold)
	{
		using (Session s = new Session().ToMainMenu())
		{
			// The kill task needs 3 chiefs in a day. With 2 it shows 2/3 and pays nothing. With 3
			// it pays 2 gold on top of the 1 both cases start with.
			BackInMain(s, () => PlayerPrefs.SetInt("DailyChiefs", kills));
			Assert.Equal(status, s.Find("kill_target_Taskday_1").transform.Cast<Transform>().Select(t => t.GetComponent<Text>()).First(t => t != null && t.name == "taskStatus").text);
			s.Run("press kill_target_Taskday_1 ActionBtn", "wait 1");
			Assert.Equal(title, Text(s, "title"));
			Assert.Equal(gold, PlayerPrefs.GetInt("total_gold"));
		}
	}

	[Theory]
	[InlineData("day_1", "Done", "Day 2", 0)]
	[InlineData("day_1", "NotDone", "Day 1", 2)]
	[InlineData("day_7", "Done", "Day 1", 0)]
	public void NewDayAfterADayOnceEveryTaskIsClaimed(string stored, string allClaimed, string day, int kills)
	{
		using (Session s = new Session().ToMainMenu())
		{
			// The stored date is 25 hours back, so a day has passed. The day moves on only when
			// DailyTaskAll is Done: day_1 becomes Day 2 with the kills reset to 0, and day_7 wraps
			// to Day 1. NotDone keeps Day 1 and its 2 kills.
			BackInMain(s, () => {
				PlayerPrefs.SetString("Day", stored);
				// NowDate holds the date in its ToBinary form, written as a decimal string.
				PlayerPrefs.SetString("NowDate", DateTime.Now.AddHours(-25).ToBinary().ToString());
				PlayerPrefs.SetString("DailyTaskAll", allClaimed);
				PlayerPrefs.SetInt("DailyChiefs", 2);
			});
			Assert.Equal(day, Text(s, "day"));
			Assert.Equal(kills, PlayerPrefs.GetInt("DailyChiefs"));
			// The tasks drawn are the shown day's.
			Assert.NotNull(s.Find("kill_target_Task" + day.Replace("Day ", "day_")));
		}
	}

	[Fact]
	public void WonLevelShowsItsResultAndCollectPaysIt()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// getTarget 3 reaches level 1's target of 2 chiefs. Four seconds later Main shows the
			// result: first the 150 cash with the mode panel behind it, then the XP bar and
			// Collect.
			s.Run("press MissionSelection PlayGame", "wait 1", "press Hint PopUpAction", "press GamePlayController getTarget 3", "wait 4");
			Assert.Equal("150", Text(s, "LevelRewardCash"));
			Assert.Equal(1f, s.Get<CanvasGroup>("MissionSelection").alpha);
			s.Run("wait 1");
			Assert.Equal("25/100", Text(s, "XPNeededTxt"));
			Assert.True(s.Find("CollectButtton").activeSelf);
			// Collect closes the result menu and pays out. The mode panel then shows level 2 as
			// current.
			s.Run("press GameUp_Menu collectReward", "wait 2");
			Assert.Null(s.Find("GameUp Menu"));
			Assert.Equal(200, PlayerPrefs.GetInt("total_cash"));
			Assert.Equal(2, PlayerPrefs.GetInt("total_gold"));
			Assert.Equal("2/6", Text(s, "currentLevel_info"));
		}
	}

	[Fact]
	public void AnXpRewardPastTheNextLevelStillOffersCollect()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// 400 XP is more than the next XP level needs. The bar text stops at 300/300, and
			// Collect is still offered after 15 seconds.
			BackInMain(s, () => { Result("GameUp"); PlayerPrefs.SetInt("XpReward", 400); });
			s.Run("wait 15");
			Assert.Equal("300/300", Text(s, "XPNeededTxt"));
			Assert.NotNull(s.Find("CollectButtton"));
		}
	}

	[Theory]
	[InlineData("Finished", "congrats! reward has been doubled.", 430, 5, 600)]
	[InlineData("Skipped", "Interupted! reward can't be doubled", 240, 3, 300)]
	[InlineData("Failed", "failed! reward can't be doubled.", 240, 3, 300)]
	public void VideoDoublesTheRewardOnlyWhenWatched(string ad, string message, int cash, int gold, int score)
	{
		using (Session s = new Session().ToMainMenu())
		{
			BackInMain(s, () => Result("GameUp"));
			// The ad command decides how the rewarded video ends, and only Finished doubles. A
			// plain collect of 150 cash plus the 40 bonus takes 50 to 240, gold 1 to 3 and the
			// score to 300. A doubled collect gives 50 + 2 × 190 = 430 cash, 1 + 2 × 2 = 5 gold
			// and a 600 score.
			s.Run("ad " + ad, "press GameUp_Menu doublerewardBtn");
			Assert.Equal(message, Text(s, "Message"));
			s.Run("press GameUp_Menu collectReward", "wait 2");
			Assert.Equal(cash, PlayerPrefs.GetInt("total_cash"));
			Assert.Equal(gold, PlayerPrefs.GetInt("total_gold"));
			Assert.Equal(score, PlayerPrefs.GetInt("player_score"));
		}
	}

	[Theory]
	[InlineData("collectReward", 240, 3)]
	[InlineData("Continue", 90, 1)]
	public void FailedLevelCollectsOrContinuesWithTheBonus(string button, int cash, int gold)
	{
		using (Session s = new Session().ToMainMenu())
		{
			// A failed level still offers Collect. collectReward pays the full result: 240 cash
			// and 3 gold. Continue adds only the 40 bonus to the 50 cash and no gold. Either way
			// the score is added and GameStatus is deleted.
			BackInMain(s, () => Result("GameOver"));
			Assert.True(s.Find("CollectButtton").activeSelf);
			s.Run("press GameUp_Menu " + button, "wait 2");
			Assert.Equal(cash, PlayerPrefs.GetInt("total_cash"));
			Assert.Equal(gold, PlayerPrefs.GetInt("total_gold"));
			Assert.Equal(300, PlayerPrefs.GetInt("player_score"));
			Assert.False(PlayerPrefs.HasKey("GameStatus"));
		}
	}

	[Fact]
	public void ThirdResultAsksForAReview()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// ReviewCount 2 makes this the third result, so leaving it asks for a review.
			// Accepting logs the store page link and stores Review as Done.
			BackInMain(s, () => { Result("GameUp"); PlayerPrefs.SetInt("ReviewCount", 2); });
			s.Run("press GameUp_Menu Continue");
			Assert.Equal("Do you like the game?", Text(s, "title"));
			string log = s.Run("press PopUp(Clone) PopUpAction");
			Assert.Contains("play.google.com/store/apps/details?id=", log);
			Assert.Equal("Done", PlayerPrefs.GetString("Review"));
		}
	}

	[Fact]
	public void TutorialsOpenTheirFirstStepsOnTheFirstRunOnly()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// On a first run the main menu tutorial is up at its first step. OpenStep swaps the
			// open step for the named one, and End finishes the tutorial so the next Main load
			// shows none of it.
			Assert.NotNull(s.Find("Step_0"));
			Assert.NotNull(s.Find("step_1"));
			s.Run("press TutorialGame OpenStep \"step_2\"");
			Assert.Null(s.Find("step_1"));
			Assert.NotNull(s.Find("step_2"));
			s.Run("press TutorialGame OpenStep End");
			BackInMain(s, () => { });
			Assert.Null(s.Find("Step_0"));
			Assert.Null(s.Find("TutorialGame"));
		}
	}

	[Theory]
	[InlineData(3, "GiftPack", "NotDone")]
	[InlineData(4, "Step_8", "NotDone")]
	[InlineData(5, "Step_12", "NotDone")]
	[InlineData(6, null, "Done")]
	public void TutorialAfterAStealthLevel(int level, string shown, string tutorial)
	{
		using (Session s = new Session().ToMainMenu())
		{
			// The stealth tutorial level just played decides what follows Collect. After 3 the
			// gift pack opens, after 4 step 8 opens over the store, and after 5 step 12 opens.
			// After 6 the tutorial is marked Done. LevelComp is level + 2, as after winning the
			// newest level.
			BackInMain(s, () => {
				Result("GameUp");
				PlayerPrefs.SetInt("ZalrotroTutorialLevelPlayed", level);
				PlayerPrefs.SetString("GPSeason", "Spring");
				PlayerPrefs.SetString("GPSeries", "Sniper");
				PlayerPrefs.SetInt("SpringSniper_LevelComp", level + 2);
			});
			s.Run("press GameUp_Menu collectReward", "wait 2");
			if (shown != null) Assert.NotNull(s.Find(shown));
			Assert.Equal(tutorial, PlayerPrefs.GetString("ZalrotroTutorial"));
			if (level == 4) Assert.Equal(1f, s.Get<CanvasGroup>("PlayerStore").alpha);
			if (level != 3) return;
			// The gift is worth 250. Accepting it adds to the 50 start and the 190 just collected,
			// giving 490, and moves the tutorial to step 2 three seconds later.
			Assert.Equal("250", Text(s, "CashTXT"));
			s.Run("press TutorialManager AcceptGift", "wait 3");
			Assert.Null(s.Find("GiftPack"));
			Assert.NotNull(s.Find("Step_2"));
			Assert.Equal(50 + 190 + 250, PlayerPrefs.GetInt("total_cash"));
		}
	}

	[Fact]
	public void LeaderBoardSubmitsTheScoreAndKeepsAchievements()
	{
		using (Session s = new Session().ToMainMenu())
		{
			PlayerPrefs.SetInt("player_score", 420);
			// ProfileAction submits player_score to the leaderboard.
			s.Run("press MainMenu actionOfButton \"leaderboard\"", "wait 1", "press LeaderBoardManager ProfileAction");
			Assert.Equal(420, UM_GameServiceManager.Scores["leaderboard_test"]);
			LeaderBoardManager board = s.Any<LeaderBoardManager>();
			// An achievement submitted without progress counts as complete, 100. One with progress
			// keeps the given percentage. Both are listed as in progress when the achievements are
			// shown.
			board.SubmitAchievement("sharpshooter", false, 0f);
			board.SubmitAchievement("marathon", true, 25f);
			Assert.Equal(100f, UM_GameServiceManager.Achievements["sharpshooter"]);
			Assert.Equal(25f, UM_GameServiceManager.Achievements["marathon"]);
			Assert.Contains("show achievements (2 in progress", s.Run("press LeaderBoardManager ShowAchievementUI"));
			s.Run("press LeaderBoardManager ResetAchievements");
			Assert.Empty(UM_GameServiceManager.Achievements);
			s.Run("press Back Back", "wait 2");
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}

	[Fact]
	public void LeaderBoardWithoutServicesAsksNothing()
	{
		using (Session s = new Session().ToMainMenu())
		{
			s.Run("press MainMenu actionOfButton \"leaderboard\"", "wait 1");
			// With hasServices off, none of the three calls reaches the game services, so the log
			// holds nothing from them.
			s.Any<LeaderBoardManager>().hasServices = false;
			string log = s.Run("press LeaderBoardManager ProfileAction", "press LeaderBoardManager ShowAchievementUI", "press LeaderBoardManager ResetAchievements", "wait 1");
			Assert.DoesNotContain("UM game services", log);
		}
	}

	[Fact]
	public void StartSchedulesNotificationsAndReportsScreensAndAds()
	{
		using (Session s = new Session().ToMainMenu())
		{
			// s.Log holds the start-up output, which contains the notification schedule and the
			// first screen report. The two presses add the store screen and an interstitial.
			string log = string.Join("\n", s.Log) + s.Run("press MainMenu actionOfButton \"store\"", "press GameController ShowingAds");
			Assert.Contains("UM notifications: schedule #1 in 3600 s: Game: Your energy is full", log);
			Assert.Contains("screen MainMenu", log);
			Assert.Contains("screen GameStore", log);
			Assert.Contains("Chartboost: show an interstitial at Default\n", log);
		}
	}
}
