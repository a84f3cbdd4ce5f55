/*
 * Represents one selectable entry in an inventory list. AddProperties fills in its label and item
 * data, puts its toggle into a shared ToggleGroup and picks a background sprite. actionOfItem
 * later turns that toggle on and passes the stored data, along with the chosen sprite, to
 * GamePlayInventory.SelectedItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour {
	public Image TGL_BG;
	public Text Label;
	public ToggleGroup TGLgroup;
	public Toggle myToggle;
	public string myName;
	public string myCat;
	public float myDamage;
	public int myUpgradeIndex;
	public GamePlayInventory GP_Inventory;
	public Sprite[] bgSprites;
	public float getDmg() {
		return myDamage;
	}
	
	/// <summary>
	/// Call this before setSelected or actionOfItem, because both of those use the TGLgroup that is
	/// set here.
	/// </summary>
	public void AddProperties(ToggleGroup tGroup,string _cat,string _name,float _damage,int _upgradeIndex,GamePlayInventory GPInventory) {
		TGLgroup = tGroup;
		myToggle.group = TGLgroup;
		TGLgroup.RegisterToggle (myToggle);
		myName = _name;
		myCat = _cat;
		myDamage = _damage;
		Label.text = myName;
		myUpgradeIndex = _upgradeIndex;
		GP_Inventory = GPInventory;
		// Names are matched exactly. A name that appears in none of the four lists leaves
		// overrideSprite unchanged. bgSprites needs at least four entries.
		if (myName == "Steel Rod" || myName == "Metalic Beretta" || myName == "M 14" || myName == "Basic Taser") {
			TGL_BG.overrideSprite = bgSprites[0];
				} else if (myName == "Wooden Bat" || myName == "Silver Beretta" || myName == "M 14 Poison" || myName == "Super Taser") {
			TGL_BG.overrideSprite = bgSprites[1];
				} else if (myName == "Golden Bat" || myName == "Golden Beretta" || myName == "Millitary M14" || myName == "Leather Taser") {
			TGL_BG.overrideSprite = bgSprites[2];
				} else if (myName == "Bloody Bat" || myName == "Powerfull Beretta" || myName == "Defencive M 14" || myName == "Alpha Taser") {
			TGL_BG.overrideSprite = bgSprites[3];
				}
	}

	public void setSelected() {
		myToggle.isOn = true;
		TGLgroup.NotifyToggleOn (myToggle);

	}

	public void actionOfItem() {
		myToggle.isOn = true;
		TGLgroup.NotifyToggleOn (myToggle);
		GP_Inventory.SelectedItem (myName,myDamage,myCat,myUpgradeIndex,TGL_BG.overrideSprite);
	
	}
}
