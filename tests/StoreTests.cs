/*
 * Drives a game session through scripted commands and checks the results in PlayerPrefs values,
 * on-screen texts and billing log lines. A command is either "press <object> <method> <args>" or a
 * wait. Each test starts from Main with chosen prefs and disposes the session at the end of its
 * using block. The tests cover the in-app store, the gun store, the player store, inventory
 * selection, the free-cash timer and the Christmas offer, where billing always answers unpaid.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Stores and offers.</summary>
public class StoreTests
{
	/// <summary>A session whose saved prefs (key, value, ...) are in place before Main opens.</summary>
	static Session Main(params string[] prefs)
	{
		Session s = new Session();
		// Prefs are read as key/value pairs, so an odd count makes the last key read past the
		// array's end and throw IndexOutOfRangeException.
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		return s.ToMainMenu();
	}

	static string Text(Session s, string name) { return s.Get<Text>(name).text; }
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so asserting 0 cannot tell a zero from an
	/// absent pref.
	/// </summary>
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// The same command is pressed to buy the bat item and then for each upgrade.
	/// </summary>
	const string BatButton = "press GameController/PlayerStore/BaseBall_Bat/ActionButton onClick";

	[Fact]
	public void InappStoreListsPacksAndBillingAnswersUnpaid()
	{
		using (Session s = Main())
		{
			s.Run("press MainMenu actionOfButton store", "wait 7");
			// Each pack row shows its price first and its amount second.
			Assert.Equal(new[] { "$1.99", "2500" }, s.Find("CashPacks_2").GetComponentsInChildren<Text>().Select(t => t.text));
			s.Run("press GameStore showPack GoldPacks");
			// Showing the gold packs removes the cash pack list from the scene.
			Assert.Null(s.Find("CashPacks"));
			Assert.Equal(new[] { "$11.99", "1000" }, s.Find("GoldPacks_4").GetComponentsInChildren<Text>().Select(t => t.text));
			Assert.Contains("purchase gold_pack_3: not paid", s.Run("press GameStore PurchaseConsumeable \"gold_pack_3\""));
			Assert.Equal("Purchase Failed", Text(s, "title"));
			// A failed purchase leaves total_gold at its starting value of 1.
			Assert.Equal(1, Pref("total_gold"));
			// Closes the failure popup before the next button is pressed.
			s.Run("press MyPopup PopUpAction");
			string[] asked = s.Run("press MainMenu actionOfButton removeads").Split('\n');
			// Single proves that billing is asked exactly once for remove_ads.
			Assert.Single(asked, l => l.Contains("purchase remove_ads: not paid"));
			Assert.Equal("Purchase Failed", Text(s, "title"));
		}
	}

	[Fact]
	public void APaidResultReachesTheGamesPurchaseHandler()
	{
		using (Session s = Main())
		{
			// Billing here never pays, so the test hands the game's handler the result a paying store gives.
			typeof(IntegrationManager).GetMethod("OnPurchaseFlowFinishedAction", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(IntegrationManager.Instance, new object[] { new UM_PurchaseResult(new UM_InAppProduct("cash_pack_1"), true) });
			Assert.Equal("Purchase success", Text(s, "title"));
			Assert.Contains("Inapp Store / Purchased / cash_pack_1", string.Join("\n", s.Log));
		}
	}

	[Fact]
	public void GunStoreBuysAGunThenEquipsIt()
	{
		using (Session s = Main("total_gold", "30"))
		{
			// The store is fetched before the menu opens, and its buyBtn sprite is checked after
			// each press.
			GunStore store = s.Any<GunStore>();
			s.Run("press MainMenu actionOfButton GunStore", "press GunStore openGunName MK_11");
			Assert.Equal(new[] { "MK 11", "25" }, new[] { Text(s, "CurrentGunName"), Text(s, "CurrentGunPrice") });
			Assert.Equal("buySprite", store.buyBtn.image.sprite.name);
			// buyGun opens a confirm popup and PopUpAction accepts it, so gold drops from 30 to 30
			// - 25 = 5.
			s.Run("press GunStore buyGun", "press PopUp(Clone) PopUpAction");
			Assert.Equal(5, Pref("total_gold"));
			Assert.Equal("equipSprite", store.buyBtn.image.sprite.name);
			// On an owned gun, buyGun equips it, and a third press only reports that it is already
			// equipped.
			s.Run("press GunStore buyGun");
			Assert.Equal("MK 11", PlayerPrefs.GetString("Sniper_CurrentGunName"));
			Assert.Equal("equippedSprite", store.buyBtn.image.sprite.name);
			s.Run("press GunStore buyGun");
			Assert.Equal("Already Equiped", Text(s, "title"));
			// Leaving the Sniper type and coming back shows the first sniper gun, M 107, but the
			// saved equipped gun stays MK 11.
			s.Run("press PopUp(Clone) PopUpAction", "press GunStore openGunType Rifle", "press GunStore openGunType Sniper");
			Assert.Equal("M 107", Text(s, "CurrentGunName"));
			Assert.Equal("MK 11", PlayerPrefs.GetString("Sniper_CurrentGunName"));
		}
	}

	/// <summary>
	/// Each gun is tested at its exact price and one below. M 107 costs 500 cash and MK 11 costs 25
	/// gold; a short balance is left untouched.
	/// </summary>
	[Theory]
	[InlineData("M 107", 500, 0, "Congratulations!", "purchased", 0, 0)]
	[InlineData("M 107", 499, 0, "Insufficient Cash", "unpurchased", 499, 0)]
	[InlineData("MK 11", 0, 25, "Congratulations!", "purchased", 0, 0)]
	[InlineData("MK 11", 0, 24, "Insufficient Gold", "unpurchased", 0, 24)]
	public void GunStoreBuysWithCashOrGold(string gun, int cash, int gold, string title, string status, int cashAfter, int goldAfter)
	{
		using (Session s = Main("total_cash", cash.ToString(), "total_gold", gold.ToString()))
		{
			// Gun names use underscores in place of spaces in command arguments.
			s.Run("press GunStore openGunName " + gun.Replace(' ', '_'), "press GunStore buyGun");
			Assert.Equal(title, Text(s, "title"));
			Assert.Equal(status, PlayerPrefs.GetString(gun + "_status"));
			Assert.Equal(new[] { cashAfter, goldAfter }, new[] { Pref("total_cash"), Pref("total_gold") });
		}
	}

	[Fact]
	public void PlayerStoreBuysWithGoldAndUpgradesWithCashUntilFull()
	{
		using (Session s = Main("total_cash", "1000", "total_gold", "12", "_LevelComp", "5"))
		{
			s.Run("press GameController OpenMenu PlayerStore", "wait 1");
			PlayerItems bat = s.Get<PlayerItems>("BaseBall Bat");
			// Steel Rod is the bat category's first item and costs 5 gold to buy.
			Assert.Equal(new[] { "Steel Rod", "Buy", "5" }, new[] { bat.ItemNameTxt.text, bat.ActionBtnTxt.text, bat.priceTXT.text });
			s.Run(BatButton);
			// 12 - 5 = 7 gold left.
			Assert.Equal(7, Pref("total_gold"));
			// The three upgrades cost 100, 150 and 200 cash, 450 in all, so 1000 cash ends at 550.
			foreach (int price in new[] { 100, 150, 200 })
			{
				Assert.Equal(new[] { "Upgrade", price.ToString() }, new[] { bat.ActionBtnTxt.text, bat.priceTXT.text });
				int cash = Pref("total_cash");
				s.Run(BatButton);
				Assert.Equal(cash - price, Pref("total_cash"));
			}
			Assert.Equal("Fully Upgraded", bat.ActionBtnTxt.text);
			// After the third upgrade the button is disabled.
			Assert.False(bat.ActionButton.interactable);
			InventorySystem.Invetory owned = s.Any<InventorySystem>().ListOfPlayerInventory.Single();
			// The single owned item records upgrade index 3 and value 40.
			Assert.Equal(Tuple.Create("Steel Rod", 3, 40f), Tuple.Create(owned.Name, owned.UpgradeIndexOfItem, owned.CurrentValue));
			// The inventory's list shows it at once, chosen as the strongest.
			Assert.Equal("Steel Rod", s.Find("BaseBall Bat Inventory").GetComponentInChildren<InventoryItem>().myName);
			Assert.Equal(40f, PlayerPrefs.GetFloat("BaseBall Bat"));
			// NextItem moves the store to Wooden Bat, which costs 10 gold.
			s.Run("press BaseBall_Bat NextItem");
			Assert.Equal(new[] { "Wooden Bat", "Buy", "10" }, new[] { bat.ItemNameTxt.text, bat.ActionBtnTxt.text, bat.priceTXT.text });
		}
	}

	[Theory]
	[InlineData("Unpurchased", "4", "1000", "Insufficient Gold")]
	[InlineData("Purchased", "12", "99", "Insufficient Cash")]
	public void PlayerStoreSaysWhenGoldOrCashIsShort(string state, string gold, string cash, string title)
	{
		// The price is 5 gold to buy and 100 cash for the first upgrade, so 4 gold and 99 cash
		// each fall one short.
		using (Session s = Main("Steel Rod", state, "Steel Rod_Upgrade", "0", "total_gold", gold, "total_cash", cash, "_LevelComp", "5"))
		{
			s.Run("press GameController OpenMenu PlayerStore", BatButton);
			Assert.Equal(title, Text(s, "title"));
			// All four prefs keep the strings they were set to, which shows the refused action
			// wrote nothing.
			Assert.Equal(new[] { state, "0", gold, cash }, new[] { "Steel Rod", "Steel Rod_Upgrade", "total_gold", "total_cash" }.Select(k => PlayerPrefs.GetString(k)));
		}
	}

	[Fact]
	public void InventoryChoosesTheStrongestOwnedItemAndStoresTheChosenOne()
	{
		using (Session s = Main("Steel Rod", "Purchased", "Steel Rod_Upgrade", "0", "Wooden Bat", "Purchased", "Wooden Bat_Upgrade", "2",
			"Golden Bat", "Purchased", "Golden Bat_Upgrade", "0", "_LevelComp", "5"))
		{
			s.Run("press GameController OpenMenu InventorySelection");
			// Every owned bat item is listed.
			Assert.Equal(new[] { "Steel Rod", "Wooden Bat", "Golden Bat" }, s.Find("BaseBall Bat Inventory").GetComponentsInChildren<InventoryItem>().Select(i => i.myName));
			Assert.Equal(40f, PlayerPrefs.GetFloat("BaseBall Bat"));
			// On opening, the strongest item's value of 40 and its upgrade index of 2 are stored
			// under the category name.
			Assert.Equal(2, Pref("BaseBall Bat_Upgrade"));
			s.Run("press InventoryItem(Clone) actionOfItem");
			// Selecting an item replaces them with that item's value of 10 and upgrade index of 0.
			Assert.Equal(10f, PlayerPrefs.GetFloat("BaseBall Bat"));
			Assert.Equal(0, Pref("BaseBall Bat_Upgrade"));
			// A category with no owned item gets no stored value.
			Assert.False(PlayerPrefs.HasKey("Taser"));
		}
	}

	[Fact]
	public void FreeCashPaysOnceThenCountsDownAndPaysForAVideo()
	{
		using (Session s = Main())
		{
			s.Run("press GameController freeCashButton", "wait 1");
			// A first visit can collect at once.
			Assert.Equal("Collect!\n100 Cash", Text(s, "FreeCashTimeTxt"));
			s.Run("press FreeCash CollectTimerReward", "wait 1");
			// The starting cash is 50, plus 100 from the collect, giving 150.
			Assert.Equal(150, Pref("total_cash"));
			// Collecting starts a 30-minute wait, which shows 29 minutes after one second.
			Assert.StartsWith("Collect In:\n00h 29m", Text(s, "FreeCashTimeTxt"));
			s.Run("press FreeCash CollectTimerReward", "wait 1");
			// Collecting while the timer runs shows the running-timer panel and pays nothing.
			Assert.NotNull(s.Find("TimerRewardPanel_timer_running"));
			Assert.Equal(150, Pref("total_cash"));
			s.Run("press FreeCash VideoRewards", "wait 1");
			// A video reward adds 100 with no wait.
			Assert.Equal(250, Pref("total_cash"));
			s.Run("press FreeCash ClosePanel MainPanel");
			Assert.Null(s.Find("FreeCash"));
			// Closing the panel stores the remaining seconds, 1800 minus the few seconds that have
			// passed.
			Assert.InRange(PlayerPrefs.GetFloat("RewardTimer"), 1790f, 1799f);
			s.Run("press GameController freeCashButton");
			Assert.StartsWith("Collect In:\n00h 29m", Text(s, "FreeCashTimeTxt"));
		}
	}

	[Theory]
	[InlineData(29, "Collect In:", 50)]
	[InlineData(31, "Collect!", 150)]
	public void FreeCashWaitsThirtyMinutesFromTheStoredTime(int minutesAgo, string shown, int cash)
	{
		// LastGameTime holds DateTime.ToBinary as a string and RewardTimer holds 1800 seconds. At
		// 29 minutes ago the cash stays 50; at 31 minutes the collect pays 100, giving 150.
		using (Session s = Main("LastGameTime", DateTime.Now.AddMinutes(-minutesAgo).ToBinary().ToString(), "RewardTimer", "1800"))
		{
			s.Run("press GameController freeCashButton");
			Assert.StartsWith(shown, Text(s, "FreeCashTimeTxt"));
			s.Run("press FreeCash CollectTimerReward", "wait 1");
			Assert.Equal(cash, Pref("total_cash"));
			// The game ends with the panel open; on the next start the wait runs from the collect.
			UnityEngine.Object.Destroy(s.Find("FreeCash"));
			// Unity's Destroy takes effect after the current frame, so one frame runs before the
			// panel is opened again.
			s.Run("frames 1", "press GameController freeCashButton");
			Assert.StartsWith("Collect In:", Text(s, "FreeCashTimeTxt"));
		}
	}

	[Fact]
	public void EverySecondCollectedResultOffersAPackThatBillingAnswersUnpaid()
	{
		// With a collected result and the offer counter at 1, collecting resets the counter to 0
		// and opens the offer.
		using (Session s = Main("GameStatus", "GameUp", "CashReward", "100", "ChristmasOfferAds", "1"))
		{
			s.Run("press GameUp_Menu collectReward", "wait 2");
			Assert.Equal(0, Pref("ChristmasOfferAds"));
			Assert.Contains(": not paid", s.Run("press ChristmasOffer(Clone) PurchasingOfferPack"));
			Assert.Equal("Purchase Failed", Text(s, "title"));
		}
	}

	[Theory]
	[InlineData(0, "unlock_levels", "Christmas_All_Levels", "Done")]
	[InlineData(1, "unlock_all", "Alpha Taser", "Purchased")]
	public void ChristmasOfferBuysTheProductWhosePriceItShowsAndUnlocks(int seed, string product, string key, string unlocked)
	{
		using (Session s = Main())
		{
			// Seeding Unity's Random fixes the offer's pick, so each row gets a known product.
			UnityEngine.Random.InitState(seed);
			s.Run("press GameController OpenChristmasOffer");
			// The price tag shows the billing client's localized price for that product.
			Assert.Equal(AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(product).LocalizedPrice, Text(s, "PriceTag"));
			Assert.Contains("purchase " + product + ": not paid", s.Run("press ChristmasOffer(Clone) PurchasingOfferPack"));
			// Calling PurchasedOffer directly applies the unlock even though billing answered
			// unpaid.
			s.Run("press MyPopup PopUpAction", "press ChristmasOffer(Clone) PurchasedOffer", "press ChristmasOffer(Clone) Close");
			Assert.Equal(unlocked, PlayerPrefs.GetString(key));
			// The store still shows the item it has selected.
			Assert.Equal("Steel Rod", s.Get<PlayerItems>("BaseBall Bat").ItemNameTxt.text);
			// With all levels unlocked no offer is left.
			s.Run("press GameController OpenChristmasOffer");
			// Only the unlock_levels row leaves no offer, which shows as NoOffers.
			Assert.Equal(product == "unlock_levels", s.Find("NoOffers") != null);
		}
	}
}
