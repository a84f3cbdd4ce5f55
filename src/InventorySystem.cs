/*
 * Keeps a list of player inventory records that survives scene loads. AddInventroy adds a new
 * record for an unseen name, or rewrites the record that already has that name.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventorySystem : MonoBehaviour {

	public List<Invetory> ListOfPlayerInventory = new List<Invetory>();

	private Invetory temp;

	/// <summary>
	/// This flag is static, so the first instance keeps its GameObject across scenes and every
	/// later instance destroys its own GameObject in Awake.
	/// </summary>
	private static bool isLoaded = false;
	void Awake ()
	{
		if (!isLoaded) {
			isLoaded = true;
			DontDestroyOnLoad (this.gameObject);
		} else
			Destroy (this.gameObject);
	}

	public void AddInventroy(string _name,string _cat,int _index,bool _status,float _dmgValue) {

		bool isAlreadyExit = false;

		if (ListOfPlayerInventory.Count > 0) {

		// The loop stops at the first record whose name matches, leaving temp pointing at it. With
		// no match, temp ends on the last record.
		for (int i = 0; i < ListOfPlayerInventory.Count; i++) {
				temp = new Invetory();
				temp = ListOfPlayerInventory[i];
				if (temp.getName () == _name) {
					isAlreadyExit = true;
					break;
				} else {
					isAlreadyExit = false;
				}

			}
			if (!isAlreadyExit) {
				Invetory newItem = new Invetory();
				newItem.setName (_name);
				newItem.setStatus (_status);
				newItem.setValue (_dmgValue);
				newItem.setIndex (_index);
				newItem.setCatName (_cat);
				ListOfPlayerInventory.Add (newItem);
			} else {
				// An existing record is rewritten only when the upgrade index differs. A call with
				// the same index but a new status or damage value changes nothing.
				if (temp.getIndex () != _index) {
				temp.setName (_name);
				temp.setStatus (_status);
				temp.setValue (_dmgValue);
				temp.setIndex (_index);
				temp.setCatName (_cat);
				}
			}
		} else {
			// An empty list skips the search, and the record is added directly.
			Invetory newItem = new Invetory();
			newItem.setName (_name);
			newItem.setStatus (_status);
			newItem.setValue (_dmgValue);
			newItem.setIndex (_index);
			newItem.setCatName (_cat);
			ListOfPlayerInventory.Add (newItem);
		}
	}

	[System.Serializable]
	public class Invetory {
		public string Name;
		public string CateogoryName;
		public int UpgradeIndexOfItem;
		public float CurrentValue;
		public bool isPurchased;
		public void setName(string _name) {
			Name = _name;
		}
		public void setCatName(string _cname) {
			CateogoryName = _cname;
		}
		public string getCatName () {
			return CateogoryName;
		}
		public void setIndex(int _index) {
			UpgradeIndexOfItem = _index;
		}
		public int getIndex() {
			return UpgradeIndexOfItem;
		}
		public void setStatus(bool _status) {
			isPurchased = _status;
		}
		public bool getStatus () {
			return isPurchased;
		}
		public string getName () {
			return Name;
		}
		public void setValue(float _value) {
			CurrentValue = _value;
		}
		public float getValue () {
			return CurrentValue;
		}
	}
}
