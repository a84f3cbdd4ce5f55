// Start, loading, ads settings download, menus, sound and music, currencies and XP,
// energy, popups, rate and share; and the rules they rest on.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the main menu and the services behind it by building a Session, reaching the menu with
/// ToMainMenu and sending press, key, wait and frames commands. It then reads texts, CanvasGroup
/// alphas, PlayerPrefs and the lines the run logs. A menu counts as open when its CanvasGroup alpha
/// is 1 and as closed at 0. Some tests seed PlayerPrefs or Program.AdsUrl through the delegate
/// given to the Session constructor, and the ads test serves its XML from a local HttpListener.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Reads a Text component's string by object name.
	/// </summary>
	static string Txt(Session s, string name) { return s.Get<Text>(name).text; }
	static float Alpha(Session s, string menu) { return s.Get<CanvasGroup>(menu).alpha; }

	[Fact]
	public void StartShowsFirstRunHeaderOnMainMenu()
	{
		using (Session s = new Session())
		{
			s.ToMainMenu();
			// A first run shows 50 cash, 1 gold, 0/100 XP, level 1 and score 0, with a full energy
			// bar.
			Assert.Equal(new[] { "50", "1", "0/100", "1", "0" }, new[] { "cashTxt", "goldTxt", "xpText", "lvlTxt", "scoreTxt" }.Select(n => Txt(s, n)));
			Assert.Equal(1f, s.Get<Image>("energyBar").fillAmount);
			Assert.Equal(1f, Alpha(s, "MainMenu"));
			// Each ads, billing, analytics and game services start leaves a log line beginning
			// with its text.
			foreach (string started in new[] { "Unity Ads: initialize", "Android billing: connect", "Google Analytics: tracking id", "UM game services: connect", "Heyzap: start", "Chartboost: start" })
				Assert.Contains(s.Log, l => l.StartsWith(started));
		}
	}

	[Fact]
	public void LoadingFillsItsBarShowsAnInterstitialAndLoadsTheScene()
	{
		using (Session s = new Session())
		{
			// One frame after PlayGame the bar stands at 0.3. The next frame shows an interstitial
			// and loads GamePlay, leaving no Loading object.
			s.ToMainMenu().Run("press GameController OpenMenu MissionSelection", "press MissionSelection PlayGame", "frames 1");
			Assert.Equal(0.3f, s.Any<Loading>().bar.fillAmount, 3);
			Assert.Contains("UM ads: show an interstitial", s.Run("frames 1"));
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.Null(s.Any<Loading>());
		}
	}

	/// <summary>
	/// Android ad ids and placement flags, served as the downloaded settings.
	/// </summary>
	const string AdsXml = "<AdsData><AdID_Android><AdmobBanner>b-7</AdmobBanner><AdmobInterstitials>i-7</AdmobInterstitials><Heyzap>h-7</Heyzap>"
		+ "<Unity>u-7</Unity><Analytics>a-7</Analytics></AdID_Android><AdSettings><Banner>true</Banner><OnPlay>false</OnPlay><Pause>true</Pause>"
		+ "<Home>false</Home><Replay>true</Replay><Exit>true</Exit></AdSettings></AdsData>";

	[Theory, InlineData(true), InlineData(false)]
	public void AdsSettingsAreDownloadedFromTheUrlGivenOrTheErrorLogged(bool served)
	{
		// Binding to port 0 takes a free port from the system, which is then released for the
		// HttpListener. When served is false nothing listens there, so the download fails.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		HttpListener http = new HttpListener();
		if (served)
		{
			http.Prefixes.Add("http://127.0.0.1:" + port + "/");
			http.Start();
			// Answers one request, whatever its path, with AdsXml.
			http.BeginGetContext(r => { HttpListenerContext c = http.EndGetContext(r); byte[] b = Encoding.UTF8.GetBytes(AdsXml); c.Response.OutputStream.Write(b, 0, b.Length); c.Response.Close(); }, null);
		}
		try
		{
			// The setup delegate points Program.AdsUrl at the local port.
			using (Session s = new Session(d => Program.AdsUrl = "http://127.0.0.1:" + port + "/AdsData.xml"))
			{
				// Polls for up to 500 frames, sleeping 10 ms after each, until a log line starts
				// with Loaded or ERROR.
				for (int i = 0; i < 500 && !s.Log.Any(l => l.StartsWith("Loaded") || l.StartsWith("ERROR")); i++) { s.Run("frames 1"); Thread.Sleep(10); }
				// The ids and flags land in PlayerPrefs as strings: u-7, a-7, true, false.
				if (served) Assert.Equal("u-7 a-7 true false", string.Join(" ", new[] { "Unity", "Analytics", "Banner", "OnPlay" }.Select(PlayerPrefs.GetString)));
				else Assert.Contains(s.Log, l => l.StartsWith("ERROR: "));
			}
		}
		finally { http.Close(); }
	}

	[Fact]
	public void MenuButtonsOpenMenusBackReturnsAndExitQuits()
	{
		using (Session s = new Session())
		{
			// The store fades in over the main menu within a second. Back returns to the menu,
			// Escape on the main menu asks to exit, and confirming logs the quit event and asks
			// the host to quit.
			s.ToMainMenu().Run("press MainMenu actionOfButton store", "wait 1");
			Assert.Equal(new[] { 1f, 0f }, new[] { Alpha(s, "GameStore"), Alpha(s, "MainMenu") });
			s.Run("press MainMenu actionOfButton back", "wait 1", "key Escape");
			Assert.Equal(1f, Alpha(s, "MainMenu"));
			Assert.Equal("Do you want to exit?", Txt(s, "msg"));
			Assert.Contains("event Game Status / Quit", s.Run("press Exit PopUpAction"));
			Assert.True(Host.QuitRequested);
		}
	}

	[Theory]
	[InlineData("MissionSelection"), InlineData("GameStore"), InlineData("Tasks"), InlineData("GunStore"), InlineData("Settings")]
	[InlineData("PlayerStore"), InlineData("InventorySelection"), InlineData("MoreGames")]
	public void BackFromEachMenuReturnsToTheMainMenu(string menu)
	{
		using (Session s = new Session())
		{
			s.ToMainMenu();
			// Five completed levels is the count that StoresAreDeniedBeforeTheThirdLevel shows
			// opening PlayerStore, so every menu listed can open.
			PlayerPrefs.SetInt("_LevelComp", 5);
			s.Run("press GameController OpenMenu " + menu, "wait 1");
			Assert.Equal(1f, Alpha(s, menu));
			s.Run("key Escape", "wait 1");
			Assert.Equal(new[] { 0f, 1f }, new[] { Alpha(s, menu), Alpha(s, "MainMenu") });
		}
	}

	/// <summary>
	/// The count set for Spring Sniper decides access: 4 refuses PlayerStore and InventorySelection
	/// with an Access Denied popup, and 5 opens PlayerStore.
	/// </summary>
	[Theory]
	[InlineData("PlayerStore", 4, false), InlineData("PlayerStore", 5, true), InlineData("InventorySelection", 4, false)]
	public void StoresAreDeniedBeforeTheThirdLevel(string menu, int levelComp, bool opens)
	{
		using (Session s = new Session())
		{
			s.ToMainMenu();
			PlayerPrefs.SetString("GPSeason", "Spring");
			PlayerPrefs.SetString("GPSeries", "Sniper");
			PlayerPrefs.SetInt("SpringSniper_LevelComp", levelComp);
			s.Run("press GameController OpenMenu " + menu, "wait 1");
			Assert.Equal(opens ? 1f : 0f, Alpha(s, menu));
			Assert.Equal(!opens, s.Find("PlayerStoreAccess") != null && Txt(s, "title") == "Access Denied");
		}
	}

	[Fact]
	public void SoundAndMusicTogglesStoreTheSettingAndSilence()
	{
		using (Session s = new Session())
		{
			AudioSource music = s.ToMainMenu().Get<AudioSource>("Music"), clicks = s.Get<AudioSource>("MainMenu");
			Assert.True(music.isPlaying);
			// Turning both off stores "False" for each, stops the music, and makes the next button
			// press silent. Turning them back on plays the music and one click.
			s.Run("press Sounds isOn false", "press Musics isOn false", "press MainMenu actionOfButton store");
			Assert.Equal("False False", PlayerPrefs.GetString("Sounds") + " " + PlayerPrefs.GetString("Musics"));
			Assert.False(music.isPlaying);
			Assert.Empty(clicks.played);
			s.Run("press Sounds isOn true", "press Musics isOn true", "press MainMenu actionOfButton settings");
			Assert.True(music.isPlaying);
			Assert.Single(clicks.played);
		}
	}

	[Fact]
	public void CashAndGoldCountUpToTheirNewTotals()
	{
		using (Session s = new Session())
		{
			// UpdateCash adds 120 to 50, but the text counts up: after one frame it shows 80 and
			// the pref is still 50, and a second later both read 170. Gold goes 1 + 3 = 4, and
			// score 25 + 5 = 30.
			s.ToMainMenu().Run("press GameController UpdateCash 120", "press GameController UpdateGold 3", "frames 1");
			Assert.Equal("80", Txt(s, "cashTxt"));
			Assert.Equal(50, PlayerPrefs.GetInt("total_cash"));
			s.Run("wait 1", "press GameController UpdateScore 25", "press GameController UpdateScore 5");
			Assert.Equal("170 4 30", Txt(s, "cashTxt") + " " + Txt(s, "goldTxt") + " " + Txt(s, "scoreTxt"));
			Assert.Equal(170, PlayerPrefs.GetInt("total_cash"));
		}
	}

	/// <summary>
	/// Targets grow by 50 a level (100, 150, then 200). So 99 stays at level 1, 100 reaches level 2
	/// at 0/150, and 260 reaches level 3 showing 60/200.
	/// </summary>
	[Theory, InlineData(99, "1", "99/100"), InlineData(100, "2", "0/150"), InlineData(260, "3", "60/200")]
	public void XpRaisesTheLevelAtItsTargetAndReadsTheNext(int xp, string level, string shown)
	{
		using (Session s = new Session())
		{
			s.ToMainMenu().Run("press GameController UpdateXP " + xp);
			Assert.Equal(level + " " + shown, Txt(s, "lvlTxt") + " " + Txt(s, "xpText"));
		}
	}

	[Fact]
	public void PlayingSpendsEnergyAndPurchaseNeedsCash()
	{
		using (Session s = new Session())
		{
			// With energy full, the purchase only says so. After the energy action spends a tenth
			// of the bar, 50 cash is too little to buy more.
			s.ToMainMenu().Run("press GameController PurchaseEnergy");
			Assert.Equal("Energy FULL", Txt(s, "title"));
			s.Run("press EnergyPurchase PopUpAction", "press MainMenu actionOfButton energy", "press GameController PurchaseEnergy");
			Assert.Equal(0.9f, s.Get<Image>("energyBar").fillAmount, 3);
			Assert.Equal("Insufficient Cash", Txt(s, "title"));
			// Spending more than is left empties the energy; it does not refill it.
			PlayerPrefs.SetInt("curr_energy", 0);
			s.Run("press MainMenu actionOfButton energy");
			Assert.Equal(0, PlayerPrefs.GetInt("curr_energy"));
		}
	}

	/// <summary>
	/// With 5 energy: 6 minutes after the stored time it refills to 10 with no countdown, at 2
	/// minutes it stays at 5 and shows the time left, and with the timer at Done it stays at 5.
	/// </summary>
	[Theory, InlineData(6, 10, ""), InlineData(2, 5, "Remaining Time 00h 02m"), InlineData(-1, 5, "")]
	public void EnergyRefillsFromTheStoredTime(int minutesAgo, int energy, string shown)
	{
		using (Session s = new Session(d =>
		{
			Application.persistentDataPath = d;
			PlayerPrefs.SetInt("curr_energy", 5);
			// Stored as DateTime.ToBinary text, or as Done when no refill is running.
			PlayerPrefs.SetString("EnergyTimer", minutesAgo < 0 ? "Done" : DateTime.Now.AddMinutes(-minutesAgo).ToBinary().ToString());
		}))
		{
			s.ToMainMenu();
			Assert.Equal(energy, PlayerPrefs.GetInt("curr_energy"));
			Assert.StartsWith(shown, Txt(s, "EnergyTimeTxt"));
			// A refill is done; below 10 with none running, one starts now.
			Assert.Equal(energy == 10, PlayerPrefs.GetString("EnergyTimer") == "Done");
		}
	}

	/// <summary>Sets prefs ("key=value;..."), runs a popup with the action, checks prefs and what follows:
	/// popup (the title of a popup left open), menu (the menu faded in), pack (the store's pack shown), gun.</summary>
	[Theory]
	[InlineData("addcash400", "", "total_cash=450;Login=NotDone;popup=")]
	[InlineData("addreward", "", "total_cash=150")]
	[InlineData("hint", "", "Hint=Done")]
	[InlineData("review", "", "Review=Done")]
	[InlineData("energyPurchase", "total_cash=150;curr_energy=9", "total_cash=50;curr_energy=10;popup=")]
	[InlineData("energyPurchase", "curr_energy=9", "total_cash=50;curr_energy=9;popup=energyPurchase")]
	[InlineData("energyPurchase", "total_cash=150", "total_cash=150;curr_energy=10;popup=Energy FULL")]
	[InlineData("energyLowForPlay", "curr_energy=0", "popup=Insufficient Cash")]
	[InlineData("purchaseSeasonAutumn", "total_gold=250", "total_gold=50;autumn=unlocked;popup=")]
	[InlineData("purchaseSeasonSnow", "", "total_gold=1;snow=locked;popup=Not Enough Gold")]
	[InlineData("nocash", "", "menu=GameStore;pack=CashPacks")]
	[InlineData("nogold", "", "menu=GameStore;pack=GoldPacks")]
	[InlineData("M4A 1", "", "menu=GunStore;gun=M4A 1")]
	public void PopUpActionsSpendGrantOrRefuse(string action, string before, string after)
	{
		// Worked row: energyPurchase with 150 cash and 9 energy spends 100, leaving 50 cash and
		// full energy, and closes the popup; with 50 cash nothing changes and the popup stays
		// open.
		using (Session s = new Session())
		{
			GameController gc = s.ToMainMenu().Any<GameController>();
			// Before values are parsed as integers, so only integer prefs can be set here.
			foreach (string[] kv in before.Split(';').Where(p => p != "").Select(p => p.Split('=')))
				PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
			// A copy of the controller's popup prefab, named P, is given the action and parented
			// to the controller while keeping its local placement.
			GameObject pop = UnityEngine.Object.Instantiate(gc.popup);
			pop.name = "P";
			pop.GetComponent<PopUp>().setPopUp(action, "", "OK", action);
			pop.transform.SetParent(gc.transform, false);
			s.Run("press P PopUpAction", "wait 2");
			foreach (string[] kv in after.Split(';').Select(p => p.Split('=')))
			{
				// popup reads the title of any popup still open, or empty when none is. menu and
				// pack use Single, so exactly one must be shown.
				string got = kv[0] == "popup" ? (s.Any<PopUp>() ? s.Any<PopUp>().title.text : "")
					: kv[0] == "menu" ? gc.Menues.Single(m => m.GetComponent<CanvasGroup>().alpha == 1).name
					: kv[0] == "pack" ? s.Any<InappStore>().packs.Single(p => p.activeSelf).name
					: kv[0] == "gun" ? s.Any<GunStore>().CurrentGunName.text : PlayerPrefs.GetString(kv[0]);
				// Comparing key=value strings puts the key in the failure message.
				Assert.Equal(kv[0] + "=" + kv[1], kv[0] + "=" + got);
			}
		}
	}

	[Fact]
	public void RateAndShareGoToTheStorePageAndTheShareStandIn()
	{
		using (Session s = new Session())
		{
			// Rate opens the store page and share logs a share line. Closing RateUs removes it
			// without storing HasRate, and the leaderboard has its own share.
			string log = s.ToMainMenu().Run("press MainMenu actionOfButton rateus", "press MainMenu actionOfButton share", "press RateUs ClosePress");
			Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.game.app", log);
			Assert.Contains("UM share: ", log);
			Assert.Null(s.Find("RateUs"));
			Assert.False(PlayerPrefs.HasKey("HasRate"));
			s.Run("press MainMenu actionOfButton leaderboard", "wait 1");
			Assert.Contains("UM share: ", s.Run("press LeaderBoardManager Share"));
		}
	}
}
