// Scene Main: the main menu. GameController holds the header and every menu it opens by name;
// IntegrationManager, GameDataReader and InventorySystem sit at the root (kept across loads by their
// own Awake); popups, result screens, offers and list rows are prefabs.
using System;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>PlayerStore's windows: the category (as Player_BehaviourController reads it), then its
	/// four items from weakest to strongest (InventoryItem's background order).</summary>
	public static readonly string[][] StoreItems = {
		new[] { "BaseBall Bat", "Steel Rod", "Wooden Bat", "Golden Bat", "Bloody Bat" },
		new[] { "Handgun Pistol", "Metalic Beretta", "Silver Beretta", "Golden Beretta", "Powerfull Beretta" },
		new[] { "Assault Rifle", "M 14", "M 14 Poison", "Millitary M14", "Defencive M 14" },
		new[] { "Taser", "Basic Taser", "Super Taser", "Leather Taser", "Alpha Taser" } };

	/// <summary>1 Main (also MainMenuZalrotro).</summary>
	public static void Main()
	{
		GameObject popup = Prefab("PopUp", p => { p.AddComponent<RectTransform>(); p.AddComponent<AudioSource>(); p.AddComponent<PopUp>(); });
		GameObject loading = Prefab("Loading", p => p.AddComponent<Loading>());

		IntegrationManager im = Obj<IntegrationManager>("IntegrationManager");
		im.hasUnityAds = im.hasGoogleMobileAds = im.hasHeyzappAds = im.hasChartboostAds = true;
		im.hasLocalNotification = im.hasAnalytics = im.hasInappPurchases = im.hasServices = im.NeedPopup = true;
		im.PopUpObj = popup;
		im.UnityAds_AndroidID = "1000001"; im.UnityAds_zoneID = "rewardedVideo"; im.HeyzappID = "heyzap-publisher";
		im.AppID = "chartboost-app"; im.AppSignature = "chartboost-signature"; im.AnalyticsID = "UA-000000-1";
		im.Description = "Play with me!";
		im.notificationmanager = new[] { new IntegrationManager.NotificationManager { Description = "Your energy is full", Seconds = 3600 } };
		GameObject[] roots = { im.gameObject, Obj<GameDataReader>("GameDataReader").gameObject, Obj<InventorySystem>("InventorySystem").gameObject, Obj("GameController") };
		// The download runs only against the host's URL, never the game's outside default.
		if (Program.AdsUrl != null) Obj<LoadXML>("LoadXML").url = Program.AdsUrl;

		GameObject canvas = roots[3];
		GameController gc = canvas.AddComponent<GameController>();
		gc.popup = popup;
		gc.FreeCash = Prefab("FreeCash", FreeCash);
		gc.ChristmasOffer = Prefab("ChristmasOffer", p => { p.AddComponent<AudioSource>(); p.AddComponent<ChristmasOffers>(); });
		gc.GameUp = Prefab("GameUp", Result);
		gc.GameOver = Prefab("GameOver", p => { Result(p); p.AddComponent<GameOver>(); });
		gc.Menues = Array.ConvertAll(new[] { "MainMenu", "MissionSelection", "GameStore", "SeasonSelection", "LevelSelection", "Tasks",
			"GunStore", "Settings", "PlayerStore", "InventorySelection", "MoreGames" }, n => Obj<CanvasGroup>(n, canvas).gameObject);
		foreach (GameObject m in gc.Menues) m.GetComponent<CanvasGroup>().alpha = m.name == "MainMenu" ? 1 : 0;
		Func<string, GameObject> menu = n => Array.Find(gc.Menues, m => m.name == n);

		// Main menu buttons and the settings' toggles.
		ButtonClickActions bca = menu("MainMenu").AddComponent<ButtonClickActions>();
		menu("MainMenu").AddComponent<AudioSource>();
		bca.Sounds = Obj<Toggle>("Sounds", menu("Settings"));
		bca.Musics = Obj<Toggle>("Musics", menu("Settings"));
		bca.Sounds.onValueChanged.AddListener(bca.setSound);
		bca.Musics.onValueChanged.AddListener(bca.setMusic);
		bca.MusicSource = Obj<AudioSource>("Music", canvas);

		// Tasks: the daily tasks (rows drawn from Tasks.xml) and achievements.
		GameObject daily = Obj("DailyTasks", menu("Tasks"));
		daily.AddComponent<RectTransform>();
		daily.AddComponent<CanvasGroup>();
		daily.AddComponent<DailyTasks>().itemPrefab = Prefab("DailyTask", TaskRow);
		gc.Tasks = new[] { daily, Obj<CanvasGroup>("GameAch", menu("Tasks")).gameObject };

		// The in-app store: one UI row per pack of Inapp.xml.
		InappStore store = menu("GameStore").AddComponent<InappStore>();
		menu("GameStore").AddComponent<AudioSource>();
		store.packs = Array.ConvertAll(new[] { "CashPacks", "GoldPacks", "OfferPacks", "FeaturedPacks" }, n => Obj(n, menu("GameStore"), false));
		store.CashUI = Rows<InappStore.cash_UI>(store.packs[0], 4);
		store.GoldUI = Rows<InappStore.gold_UI>(store.packs[1], 4);
		store.OfferUI = Rows<InappStore.offer_UI>(store.packs[2], 2);
		store.FeaturedUI = Rows<InappStore.featured_UI>(store.packs[3], 1);
		Obj<InAppInfo>("InAppInfo", menu("GameStore"));

		// Seasons, then the season's levels.
		menu("SeasonSelection").AddComponent<LevelSelection>();
		menu("SeasonSelection").AddComponent<AudioSource>();
		UIManager ui = menu("LevelSelection").AddComponent<UIManager>();
		ui.LevelPrefab = Prefab("Level", p => { p.AddComponent<Button>(); Obj<Text>("Number", p); });
		ui.LevelsParent = Obj("Levels", menu("LevelSelection")).transform;
		ui.LoadingObj = loading;

		// Mission modes: the rifle and shotgun series.
		PlayModes modes = menu("MissionSelection").AddComponent<PlayModes>();
		menu("MissionSelection").AddComponent<AudioSource>();
		modes.LoadingObj = loading;
		modes.GameSeries = new[] { Series(menu("MissionSelection"), "RifleSeries", "M 107", "MK 11"),
			Series(menu("MissionSelection"), "ShotgunSeries", "AK 47", "M 16", "HK MP5", "M4A 1") };
		modes.GameSeries[1].Series_type = PlayModes.series.type.Shot_Gun;

		// Gun store: sprites named as the guns of GunStore.xml.
		GunStore guns = menu("GunStore").AddComponent<GunStore>();
		menu("GunStore").AddComponent<AudioSource>();
		guns.SniperSprites = Sprites("M 107", "MK 11");
		guns.RifleSprites = Sprites("AK 47", "M 16", "HK MP5", "M4A 1");
		guns.buyBtn = Obj<Button>("BuyButton", menu("GunStore"));
		guns.buyBtn.gameObject.AddComponent<Image>();

		// Player store: one window per category; its items and their upgrade steps.
		PlayerStore ps = menu("PlayerStore").AddComponent<PlayerStore>();
		ps.startingMenu = StoreItems[0][0];
		ps.Windows = Array.ConvertAll(StoreItems, c => Window(ps.gameObject, c));

		// Inventory selection: the owned items of each category.
		GameObject row = Prefab("InventoryItem", p => { p.AddComponent<RectTransform>(); p.AddComponent<InventoryItem>().bgSprites = Sprites("Basic", "Silver", "Golden", "Powerful"); });
		foreach (string[] cat in StoreItems)
		{
			GamePlayInventory inv = Obj<GamePlayInventory>(cat[0] + " Inventory", menu("InventorySelection"));
			inv.gameObject.AddComponent<RectTransform>();
			inv.CategoryType = cat[0];
			inv.ParentObj = Obj("Items", inv.gameObject).transform;
			inv.Prefab = row;
		}

		// Tutorials, panels and effects.
		TutorialManager tm = Obj<TutorialManager>("TutorialManager", canvas);
		tm.Steps = new GameObject[13];
		for (int i = 0; i < tm.Steps.Length; i++) tm.Steps[i] = Obj("Step_" + i, tm.gameObject, false);
		tm.GiftPack = Obj("GiftPack", tm.gameObject, false);
		tm.GiftPack.AddComponent<AudioSource>();
		TutorialGame tg = Obj<TutorialGame>("TutorialGame", canvas);
		tg.Steps = Array.ConvertAll(new[] { "step_1", "step_2", "step_3" }, n => Obj(n, tg.gameObject, false));
		Obj<RateUsUiController>("RateUs", canvas);
		Obj<NoVideoPanel>("NoVideoPanel", canvas);
		Obj<UIEffects>("UIEffects", canvas);

		foreach (GameObject r in roots) Fill(r);
	}

	static Sprite[] Sprites(params string[] names) { return Array.ConvertAll(names, n => new Sprite { name = n }); }

	/// <summary>n [Serializable] UI rows, each filled under its own object of parent.</summary>
	static T[] Rows<T>(GameObject parent, int n) where T : new()
	{
		T[] rows = new T[n];
		for (int i = 0; i < n; i++) { rows[i] = new T(); FillFields(rows[i], Obj(parent.name + "_" + (i + 1), parent)); }
		return rows;
	}

	static PlayModes.series Series(GameObject parent, string name, params string[] guns)
	{
		PlayModes.series s = new PlayModes.series();
		FillFields(s, Obj(name, parent));
		s.myGuns = Sprites(guns);
		s.equipBtn.gameObject.AddComponent<Image>();
		return s;
	}

	/// <summary>A PlayerStore window: a CanvasGroup, PlayerItems with its four items, pages and toggles.</summary>
	static GameObject Window(GameObject parent, string[] cat)
	{
		GameObject w = Obj(cat[0], parent);
		w.AddComponent<CanvasGroup>();
		PlayerItems pi = w.AddComponent<PlayerItems>();
		ScrollRect scroll = Obj<ScrollRect>("Scroller", w);
		scroll.content = Obj("Content", scroll.gameObject).AddComponent<RectTransform>();
		pi.Scroller = scroll.gameObject.AddComponent<ScrollSnapRect>();
		pi.Items = new Toggle[4];
		pi.myItems = new PlayerItems.CombatWeapons[4];
		for (int k = 0; k < 4; k++)
		{
			Obj("Page_" + (k + 1), scroll.content.gameObject);
			pi.Items[k] = Obj<Toggle>(cat[k + 1], w);
			// Each item is stronger and dearer than the one before; upgrades cost cash, buying costs gold.
			pi.myItems[k] = new PlayerItems.CombatWeapons {
				Name = cat[k + 1], Category = cat[0], Display = new Sprite { name = cat[k + 1] },
				Damage = Steps(10 + 10 * k), Stability = Steps(20 + 10 * k), Quality = Steps(30 + 10 * k),
				UpgradePrices = new[] { 100 * (k + 1), 150 * (k + 1), 200 * (k + 1) }, PurchasePrice = 5 * (k + 1) };
		}
		return w;
	}

	static PlayerItems.Upgrades Steps(float first) { return new PlayerItems.Upgrades { totalValue = 100, Values = new[] { first, first + 10, first + 20, first + 30 } }; }

	static void Result(GameObject p)
	{
		p.AddComponent<GameUp>().messageBox = Obj<MessageBoxZalrotro>("MessageBox", p, false).gameObject;
	}

	static void FreeCash(GameObject p)
	{
		p.AddComponent<RectTransform>();
		FreeCashPanel f = p.AddComponent<FreeCashPanel>();
		f.Panels = Array.ConvertAll(new[] { "MainPanel", "TimerRewardPanel_No_Timer", "TimerRewardPanel_timer_running", "VideoCashPanel", "TapjoyPanel" },
			n => { GameObject g = Obj(n, p, false); return new FreeCashPanel.PanelSystem { panel = g, TitleMsg = Obj<Text>("Title", g) }; });
		f.TapJoyPanel = f.Panels[4].panel;
	}

	static void TaskRow(GameObject p)
	{
		p.AddComponent<RectTransform>();
		p.AddComponent<AudioSource>();
		DailyTaskComponent t = p.AddComponent<DailyTaskComponent>();
		t.btn = Obj<Button>("Button", p);
		Obj<Text>("Label", t.btn.gameObject);
	}
}
