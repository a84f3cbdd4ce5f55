/*
 * Runs a weapon shop page in which myItems, the Items toggles and the Scroller pages share indices
 * through selectedItemIndex. Ownership is stored in PlayerPrefs under each item's Name, and the
 * upgrade step under Name plus "_Upgrade". UpdateRecords rebuilds the action button: Buy with gold
 * for unpurchased items, Upgrade with cash for purchased ones, or disabled at the last stat step.
 * Purchases go through GameController, and afterwards the stat bars and inventories are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class PlayerItems : MonoBehaviour {

	[System.Serializable]
	public class Upgrades
	{
		public float totalValue;
		public float[] Values;
		
	}
	[System.Serializable]
	public class CombatWeapons
	{
		public string Name;
		public string Category;
		public Sprite Display;
		public int IndexOfUpgrade;
		public Upgrades Damage;
		public Upgrades Stability;
		public Upgrades Quality;
		public int[] UpgradePrices;
		public int PurchasePrice;

		private int value = 0;
		/// <summary>
		/// Returns UpgradePrices[index], or 0 when the index is negative or past the end. The
		/// result is kept in the shared value field.
		/// </summary>
		public int getUpgradePrice(int index){
			for (int i = 0; i < UpgradePrices.Length; i++) {
				if(i == index)
				{
					value = UpgradePrices[i];
					break;
				}else{
					value = 0;
				}
			}
			return value;
		}
		public int getPurchasePrice(){
			return PurchasePrice;
		}
		public void setUpgradeIndex(int v){
			IndexOfUpgrade = v;
		}
		public int getUpgradeIndex(){
			return IndexOfUpgrade;
		}
		public string getItemName(){
			return Name;
		}
		public string getCategory(){
			return Category;
		}
		public void setCategory(string Cat ){
			Category = Cat;
		}
	}


	public ScrollSnapRect Scroller;
	public ToggleGroup TglGroup;
	public Toggle[] Items;
	public Text ItemNameTxt;
	public Text CatNameTxt;
	public Image ItemIcon;
	public CombatWeapons[] myItems;

	public Image DamageBar;
	public Image StabiltyBar;
	public Image QualityBar;
	public Button ActionButton;
	public string ActionType="";

	public Text ActionBtnTxt;

	//Prices Handling

	public Sprite sp_Gold;
	public Sprite sp_Cash;
	public Image priceIcon;
	public Text priceTXT;

	private InventorySystem Inventory;

	private GameController GC;

	public int selectedItemIndex;

	/// <summary>
	/// Notifying the group switches every other registered toggle off.
	/// </summary>
	void OpenItem(Toggle TGL){
		TGL.isOn = true;
		TglGroup.NotifyToggleOn(TGL);
	}
	public void OpenByItem(int index){
		selectedItemIndex = index;
		Scroller.LerpToPage(selectedItemIndex);
		UpdateRecords();
	}
	void OnEnable(){

	}
	/// <summary>
	/// Refresh indexes the stat arrays with this step 3, so each item needs at least four Values in
	/// Damage, Stability and Quality.
	/// </summary>
	public void UnlockAllItems(){
		for(int i = 0; i < myItems.Length; i++){
			PlayerPrefs.SetString(myItems[i].Name,"Purchased");
			PlayerPrefs.SetInt(myItems[i].Name+"_Upgrade",3);
		}
		Refresh();
		RefreshingItems();
	}
	/// <summary>
	/// Reads the page after scrolling, so Items must have an entry for every Scroller page.
	/// </summary>
	public void NextItem(){
		Scroller.NextScreen();
		selectedItemIndex = Scroller.getCurrentPage();
		OpenItem(Items[Scroller.getCurrentPage()]);
		
		UpdateRecords();

	}
	public void PrevItem(){
		Scroller.PreviousScreen();
		selectedItemIndex = Scroller.getCurrentPage();
		OpenItem(Items[Scroller.getCurrentPage()]);
		
		UpdateRecords();
	}
	/// <summary>
	/// On first run it marks every item unpurchased at step 0. It then registers the toggles and
	/// selects the page the Scroller already shows.
	/// </summary>
	void Awake(){
		for(int i = 0; i < myItems.Length; i++){

			if(!PlayerPrefs.HasKey(myItems[i].Name)){
				PlayerPrefs.SetString(myItems[i].Name,"Unpurchased");
				PlayerPrefs.SetInt(myItems[i].Name+"_Upgrade", 0);
			}
		}
		if (GC == null) {
			GC = FindObjectOfType<GameController>();
		}
		if (Inventory == null) {
			Inventory = FindObjectOfType<InventorySystem>();
		}
		for(int i = 0; i < Items.Length; i++){
			Items[i].group = TglGroup;
			TglGroup.RegisterToggle(Items[i]);


		}

		selectedItemIndex = Scroller.getCurrentPage();
		OpenItem(Items[selectedItemIndex]);

		Refresh();
	}

	void Refresh(){


		// Each pass syncs one item's upgrade step, while the bars always show the selected item.
		// Fill is Values[step] / totalValue, so 30 of 100 gives 0.3.
		for (int i = 0; i < myItems.Length; i++) {
			myItems[i].setUpgradeIndex(PlayerPrefs.GetInt(myItems[i].Name+"_Upgrade"));
			DamageBar.fillAmount = myItems[selectedItemIndex].Damage.Values[myItems[selectedItemIndex].getUpgradeIndex()]/myItems[selectedItemIndex].Damage.totalValue;
			StabiltyBar.fillAmount = myItems[selectedItemIndex].Stability.Values[myItems[selectedItemIndex].getUpgradeIndex()]/myItems[selectedItemIndex].Stability.totalValue;
			QualityBar.fillAmount = myItems[selectedItemIndex].Quality.Values[myItems[selectedItemIndex].getUpgradeIndex()]/myItems[selectedItemIndex].Quality.totalValue;
			ItemIcon.overrideSprite = myItems[selectedItemIndex].Display;
			ItemNameTxt.text = myItems[selectedItemIndex].Name;

		}
		UpdatePlayerInventory();
	}
	void RefreshingItems(){
		if(FindObjectOfType<GamePlayInventory>()){
			GamePlayInventory[] OBJ = FindObjectsOfType<GamePlayInventory>();
			foreach(GamePlayInventory item in OBJ)
			{
				item.UpdateGPInventory();
			}
		}
	}
	/// <summary>
	/// Sends each purchased item's name, category, upgrade step and damage at that step to
	/// InventorySystem.AddInventroy.
	/// </summary>
	void UpdatePlayerInventory(){
		for (int i = 0; i < myItems.Length; i++) {
			if(PlayerPrefs.GetString(myItems[i].Name) == "Purchased"){
				string itemName 		= myItems[i].getItemName();
				int itemIndex   		= myItems[i].getUpgradeIndex();
				float  itemDamage		= myItems[i].Damage.Values[itemIndex]; 
				string category 		= myItems[i].getCategory();
				Inventory.AddInventroy(itemName,category,itemIndex,true,itemDamage);
			}
		}
	}
	public void UpdateRecords(){
		myItems[selectedItemIndex].setUpgradeIndex(PlayerPrefs.GetInt(myItems[selectedItemIndex].Name+"_Upgrade"));
		// The item is maxed when its step equals the last Values index. For example, four values
		// make step 3 final. This check comes before the purchase state.
		if (myItems[selectedItemIndex].IndexOfUpgrade == myItems[selectedItemIndex].Damage.Values.Length - 1) {
			ActionButton.onClick.RemoveAllListeners();

			ActionBtnTxt.text = "Fully Upgraded";
			ActionButton.interactable = false;
			
			
			priceIcon.enabled = false;
			priceTXT.enabled = false;
		}
		else {

			if(PlayerPrefs.GetString(myItems[selectedItemIndex].Name) == "Purchased"){
				ActionButton.onClick.RemoveAllListeners();
				// Listeners are cleared first so one click runs exactly one handler.
				ActionButton.onClick.AddListener(() => {
					HandlePurchased();
				});
				ActionBtnTxt.text = "Upgrade";
				priceIcon.overrideSprite = sp_Cash;
				priceTXT.text = myItems[selectedItemIndex].UpgradePrices[myItems[selectedItemIndex].IndexOfUpgrade].ToString();
			}
			else if(PlayerPrefs.GetString(myItems[selectedItemIndex].Name) == "Unpurchased"){
				ActionButton.onClick.RemoveAllListeners();
				ActionButton.onClick.AddListener(() => {
					HandleUnpurchased();
				});
				ActionBtnTxt.text = "Buy";
				priceIcon.overrideSprite = sp_Gold;
				priceTXT.text = myItems[selectedItemIndex].PurchasePrice.ToString();
			}
			// Restores the button and price after a maxed item disabled them.
			if(ActionButton.IsInteractable() == false){
				ActionButton.interactable = true;
				
				priceIcon.enabled = true;
				priceTXT.enabled = true;
			}

		}


		myItems[selectedItemIndex].setUpgradeIndex(PlayerPrefs.GetInt(myItems[selectedItemIndex].Name+"_Upgrade"));
		DamageBar.fillAmount = myItems[selectedItemIndex].Damage.Values[myItems[selectedItemIndex].getUpgradeIndex()]/myItems[selectedItemIndex].Damage.totalValue;
		StabiltyBar.fillAmount = myItems[selectedItemIndex].Stability.Values[myItems[selectedItemIndex].getUpgradeIndex()]/myItems[selectedItemIndex].Stability.totalValue;
		QualityBar.fillAmount = myItems[selectedItemIndex].Quality.Values[myItems[selectedItemIndex].getUpgradeIndex()]/myItems[selectedItemIndex].Quality.totalValue;
		ItemIcon.overrideSprite = myItems[selectedItemIndex].Display;
		ItemNameTxt.text = myItems[selectedItemIndex].Name;
		CatNameTxt.text = myItems[selectedItemIndex].getCategory();

		//Update Guns
		UpdatePlayerInventory();
	}
	public void HandleUnpurchased(){

		// Marks the item purchased only when buyFromGold returns true. The record is refreshed
		// either way.
		if (GC.buyFromGold(myItems[selectedItemIndex].getPurchasePrice())) {
			PlayerPrefs.SetString(myItems[selectedItemIndex].Name,"Purchased");
		}
		else{
			GC.NotEnoughGold();
		}
		UpdateRecords();
		RefreshingItems();
	}
	public void HandlePurchased(){
		// Charges the cash price of the current step, then advances the stored step.
		if (myItems [selectedItemIndex].IndexOfUpgrade < myItems [selectedItemIndex].Damage.Values.Length) {
			if (GC.buyFromCash(myItems [selectedItemIndex].getUpgradePrice (myItems [selectedItemIndex].IndexOfUpgrade))) {
				int temp = PlayerPrefs.GetInt (myItems [selectedItemIndex].Name + "_Upgrade") + 1;
				// Caps at the last stat index. With four values, step 3 plus one becomes 4 and is
				// capped back to 3.
				if (temp >= myItems [selectedItemIndex].Damage.Values.Length) {
					temp = myItems [selectedItemIndex].Damage.Values.Length - 1;
				}
				PlayerPrefs.SetInt (myItems [selectedItemIndex].Name + "_Upgrade", temp);
				myItems [selectedItemIndex].setUpgradeIndex (temp);
			} else {
				GC.NotEnoughCash ();
			}
			UpdateRecords ();
			RefreshingItems ();
		}
	}
}
