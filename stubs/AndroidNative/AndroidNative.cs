// Stand-in for the Android Native plugin: Google Play billing, launch notifications and the Google
// Play sign-in result. Billing keeps a small product table of its own (ids and prices below) and
// answers unpaid: a purchase ends in a failed result and nothing counts as purchased. Each request
// prints one line.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidProduct
{
	public readonly string Id;
	public readonly string LocalizedPrice;

	public AndroidProduct(string id, string localizedPrice)
	{
		Id = id; LocalizedPrice = localizedPrice;
	}
}

public class AndroidInventory
{
	readonly Dictionary<string, AndroidProduct> products = new Dictionary<string, AndroidProduct>();

	internal AndroidInventory()
	{
		// The game's own ids (remove_ads, the offers, the test purchase) and the packs of the in-app
		// store (Inapp.xml).
		Add("remove_ads", "$1.99");
		Add("unlock_all", "$4.99");
		Add("unlock_levels", "$2.99");
		Add("android.test.purchased", "$0.99");
		Add("cash_pack_1", "$0.99");
		Add("cash_pack_2", "$1.99");
		Add("cash_pack_3", "$3.99");
		Add("cash_pack_4", "$7.99");
		Add("gold_pack_1", "$0.99");
		Add("gold_pack_2", "$2.99");
		Add("gold_pack_3", "$5.99");
		Add("gold_pack_4", "$11.99");
	}

	void Add(string id, string price) { products[id] = new AndroidProduct(id, price); }

	/// <summary>The product with that id (ids match case-insensitively), or null if the store has none.</summary>
	public AndroidProduct GetProductDetails(string productId)
	{
		AndroidProduct p;
		if (productId != null && products.TryGetValue(productId.ToLowerInvariant(), out p)) return p;
		return null;
	}

	/// <summary>Nothing is paid here, so no product is ever owned.</summary>
	public bool IsProductPurchased(string productId)
	{
		return false;
	}
}

public class AndroidInAppPurchaseManager
{
	static readonly AndroidInAppPurchaseManager client = new AndroidInAppPurchaseManager();

	public static AndroidInAppPurchaseManager Client { get { return client; } }
	public static AndroidInAppPurchaseManager Instance { get { return client; } }

	public readonly AndroidInventory Inventory = new AndroidInventory();

	internal bool IsConnected { get; private set; }

	internal void Connect()
	{
		IsConnected = true;
		Debug.Log("Android billing: connect to Google Play billing: connected");
	}

	/// <summary>Buys the product; the result goes to UM_InAppPurchaseManager.Client.OnPurchaseFinished.</summary>
	public void Purchase(string productId)
	{
		AndroidProduct product = Inventory.GetProductDetails(productId);
		string failure = !IsConnected ? "billing not connected"
			: product == null ? "unknown product" : "not paid";
		Debug.Log("Android billing: purchase " + productId + ": " + failure);
		UM_InAppPurchaseManager.Client.Finish(new UM_PurchaseResult(new UM_InAppProduct(productId), false));
	}
}

public class AndroidNotificationManager : MonoBehaviour
{
	public event Action<int> OnNotificationIdLoaded;

	/// <summary>Reports the notification id the app was launched from: 0, as it is launched directly here.</summary>
	public void LocadAppLaunchNotificationId()
	{
		Debug.Log("Android notifications: load the launch notification id: none");
		if (OnNotificationIdLoaded != null) OnNotificationIdLoaded(0);
	}
}

public class GooglePlayConnectionResult
{
	public const int SUCCESS = 0;

	public readonly int code;

	public GooglePlayConnectionResult(int code) { this.code = code; }

	public bool IsSuccess { get { return code == SUCCESS; } }
}

public static class GooglePlayConnection
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	internal static void Report(GooglePlayConnectionResult result)
	{
		if (ActionConnectionResultReceived != null) ActionConnectionResultReceived(result);
	}
}
