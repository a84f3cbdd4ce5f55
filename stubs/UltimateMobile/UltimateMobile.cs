// Stand-in for the Ultimate Mobile plugin: billing (over the Android Native stand-in), ads, game
// services, local notifications and sharing. Nothing leaves the machine; each request prints one
// line. Billing connects and answers unpaid; game services sign a local
// player in and keep submitted scores and achievements in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_InAppProduct
{
	public readonly string id;

	public UM_InAppProduct(string id) { this.id = id; }
}

public class UM_PurchaseResult
{
	public readonly UM_InAppProduct product;
	public readonly bool isSuccess;

	public UM_PurchaseResult(UM_InAppProduct product, bool isSuccess) { this.product = product; this.isSuccess = isSuccess; }
}

public class UM_BillingConnectionResult
{
	public readonly bool isSuccess;

	public UM_BillingConnectionResult(bool isSuccess) { this.isSuccess = isSuccess; }
}

public class UM_InAppPurchaseManager
{
	static readonly UM_InAppPurchaseManager client = new UM_InAppPurchaseManager();

	public static UM_InAppPurchaseManager Client { get { return client; } }

	public event Action<UM_PurchaseResult> OnPurchaseFinished;

	public bool IsConnected { get { return AndroidInAppPurchaseManager.Client.IsConnected; } }

	public void Connect() { AndroidInAppPurchaseManager.Client.Connect(); }

	public void Purchase(string productId) { AndroidInAppPurchaseManager.Client.Purchase(productId); }

	public bool IsProductPurchased(string productId) { return AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(productId); }

	internal void Finish(UM_PurchaseResult result)
	{
		if (OnPurchaseFinished != null) OnPurchaseFinished(result);
	}
}

public static class UM_AdManager
{
	static bool initialized, interstitialLoaded;
	static readonly Dictionary<int, bool> bannersShown = new Dictionary<int, bool>();

	public static void ResetActions() { Debug.Log("UM ads: forget ad listeners"); }

	public static void Init()
	{
		initialized = true;
		Debug.Log("UM ads: init (ad unit ids from GoogleMobileAdSettings)");
	}

	/// <summary>Loads an interstitial and shows it once it is loaded.</summary>
	public static void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}

	public static void LoadInterstitialAd()
	{
		interstitialLoaded = initialized;
		Debug.Log("UM ads: load an interstitial" + (initialized ? "" : ": not initialized"));
	}

	public static void ShowInterstitialAd()
	{
		Debug.Log("UM ads: show an interstitial" + (interstitialLoaded ? "" : ": none loaded"));
		interstitialLoaded = false;
	}

	public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		int id = bannersShown.Count + 1;
		bannersShown[id] = false;
		Debug.Log("UM ads: create banner " + id + " (" + size + " at " + anchor + ")");
		return id;
	}

	public static void ShowBanner(int id) { SetBannerShown(id, true); }

	public static void HideBanner(int id) { SetBannerShown(id, false); }

	static void SetBannerShown(int id, bool shown)
	{
		bool known = bannersShown.ContainsKey(id);
		if (known) bannersShown[id] = shown;
		Debug.Log("UM ads: " + (shown ? "show" : "hide") + " banner " + id + (known ? "" : ": no such banner"));
	}
}

public enum UM_ConnectionState { DISCONNECTED, CONNECTED }

public class UM_PlayerTemplate
{
	public readonly string Id;
	public readonly string Name;
	public Texture2D SmallPhoto { get; private set; }

	public UM_PlayerTemplate(string id, string name) { Id = id; Name = name; }

	/// <summary>A local player has no photo to load; SmallPhoto stays null.</summary>
	public void LoadSmallPhoto() { Debug.Log("UM game services: load the small photo of " + Name + ": none"); }
}

public class UM_GameServiceManager : MonoBehaviour
{
	public static event Action OnPlayerConnected;
	public static event Action OnPlayerDisconnected;

	// Kept static: Singleton<UM_GameServiceManager> and Instance may hold different components.
	static UM_ConnectionState state = UM_ConnectionState.DISCONNECTED;
	static UM_PlayerTemplate player;
	static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	static readonly Dictionary<string, float> achievements = new Dictionary<string, float>();
	static UM_GameServiceManager instance;

	public static UM_GameServiceManager Instance
	{
		get
		{
			if (instance == null) instance = FindObjectOfType<UM_GameServiceManager>();
			if (instance == null)
			{
				GameObject go = new GameObject("UM_GameServiceManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<UM_GameServiceManager>();
			}
			return instance;
		}
	}

	/// <summary>Best submitted score per leaderboard id.</summary>
	public static IReadOnlyDictionary<string, long> Scores { get { return scores; } }

	/// <summary>Progress per achievement id, in percent; 100 is unlocked.</summary>
	public static IReadOnlyDictionary<string, float> Achievements { get { return achievements; } }

	public UM_ConnectionState ConnectionSate { get { return state; } }

	public UM_PlayerTemplate Player { get { return player; } }

	public void Connect()
	{
		bool already = state == UM_ConnectionState.CONNECTED;
		Debug.Log("UM game services: connect: " + (already ? "already connected" : "signed in as the local player"));
		if (already) return;
		// Signs in at once, with no dialog or network, unlike the plugin, which signs in through
		// the platform's game service and reports the result later.
		state = UM_ConnectionState.CONNECTED;
		player = new UM_PlayerTemplate("local_player", "Player");
		GooglePlayConnection.Report(new GooglePlayConnectionResult(GooglePlayConnectionResult.SUCCESS));
		if (OnPlayerConnected != null) OnPlayerConnected();
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		bool ok = Connected("submit score " + score + " to " + leaderboardId);
		long best;
		if (ok && (!scores.TryGetValue(leaderboardId, out best) || score > best)) scores[leaderboardId] = score;
	}

	public void ShowLeaderBoardUI(string leaderboardId)
	{
		long best;
		string shown = scores.TryGetValue(leaderboardId, out best) ? "best score " + best : "no score";
		Connected("show leaderboard " + leaderboardId + " (" + shown + ")");
	}

	public void ShowAchievementsUI()
	{
		Connected("show achievements (" + achievements.Count + " in progress or unlocked)");
	}

	public void UnlockAchievement(string achievementId)
	{
		if (Connected("unlock achievement " + achievementId)) achievements[achievementId] = 100f;
	}

	public void IncrementAchievement(string achievementId, float percent)
	{
		if (!Connected("increment achievement " + achievementId + " by " + percent)) return;
		float done;
		achievements.TryGetValue(achievementId, out done);
		achievements[achievementId] = Mathf.Min(100f, done + percent);
	}

	public void ResetAchievements()
	{
		if (Connected("reset achievements")) achievements.Clear();
	}

	// Prints what was asked and whether it can be done: only a signed-in player can.
	static bool Connected(string request)
	{
		bool ok = state == UM_ConnectionState.CONNECTED;
		Debug.Log("UM game services: " + request + (ok ? "" : ": not connected"));
		return ok;
	}
}

public class UM_NotificationController : MonoBehaviour
{
	static int lastId;

	/// <summary>Schedules a local notification; returns its id.</summary>
	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		// Nothing is handed to the device, so no notification ever appears, unlike the plugin. Ids
		// come from one static counter shared by every controller, so the first id is 1.
		lastId++;
		Debug.Log("UM notifications: schedule #" + lastId + " in " + seconds + " s: " + title + ": " + message);
		return lastId;
	}
}

public static class UM_ShareUtility
{
	public static void FacebookShare(string message, Texture2D image = null) { Share("Facebook", message, image); }

	public static void TwitterShare(string message, Texture2D image = null) { Share("Twitter", message, image); }

	public static void WhatsappShare(string message, Texture2D image = null) { Share("WhatsApp", message, image); }

	public static void ShareMedia(string caption, string message, Texture2D image = null) { Share("the share sheet (" + caption + ")", message, image); }

	static void Share(string where, string message, Texture2D image)
	{
		// Only prints: no share dialog or app opens, unlike the plugin.
		Debug.Log("UM share: to " + where + ": " + message + (image != null ? " with an image" : ""));
	}
}
