/*
 * Builds a grid of item buttons for one inventory category. Start, or UpdateGPInventory for a
 * rebuild, filters the InventorySystem's player inventory by CategoryType; DrawingTasks then sizes
 * the parent RectTransform to fit the rows, instantiates one prefab per item, places it by row and
 * column, passes it its data, and selects a default item. SelectedItem stores a chosen item's
 * damage and index in PlayerPrefs under the category name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GamePlayInventory : MonoBehaviour {

	public InventorySystem InvSystem;
	public string CategoryType;
	public Transform ParentObj;
	public ToggleGroup TGLgroup;
	public GameObject Prefab;
	public List<InventoryItem> myInventoryItems = new List<InventoryItem>();
	public List<InventorySystem.Invetory> mySelectedInventoryItems = new List<InventorySystem.Invetory>();

	public Image SelectedIcon;
	public Text SelectedName;
	public int size;

	public int columnCount = 1;


	// Use this for initialization
	void Start () 
	{

		// Uses an InventorySystem found in the scene if there is one, otherwise keeps the one
		// assigned in the inspector.
		if(FindObjectOfType<InventorySystem>())
		{
			InvSystem = FindObjectOfType<InventorySystem>();
		}
		for (int i = 0; i < InvSystem.ListOfPlayerInventory.Count; i++) 
		{
			if(InvSystem.ListOfPlayerInventory[i].getCatName()==CategoryType)
			{
				mySelectedInventoryItems.Add(InvSystem.ListOfPlayerInventory[i]);
			}
		}
		size = mySelectedInventoryItems.Count;
		if(size>0)
		{
			DrawingTasks();
		}
	}

	public void UpdateGPInventory(){
		if(InvSystem==null && FindObjectOfType<InventorySystem>())
		{
			InvSystem = FindObjectOfType<InventorySystem>();
		}
		// Old item objects are destroyed before the rebuild so repeated calls do not stack
		// duplicate buttons.
		if(myInventoryItems.Count>0)
		{
			for (int i = 0; i < myInventoryItems.Count; i++)
			{
				Destroy(myInventoryItems[i].gameObject);
			}
		}
		myInventoryItems.Clear();
		mySelectedInventoryItems.Clear();
		myInventoryItems = new List<InventoryItem>();
		mySelectedInventoryItems = new List<InventorySystem.Invetory>();
		for (int i = 0; i < InvSystem.ListOfPlayerInventory.Count; i++) 
		{
			if(InvSystem.ListOfPlayerInventory[i].getCatName()==CategoryType)
			{
				mySelectedInventoryItems.Add(InvSystem.ListOfPlayerInventory[i]);
			}
		}
		size = 0;
		size = mySelectedInventoryItems.Count;
		if(size>0)
		{
			DrawingTasks();
		}
	}

	public void DrawingTasks(){

		RectTransform itemSizeRT = Prefab.GetComponent<RectTransform>();
		RectTransform parentRT = gameObject.GetComponent<RectTransform>();

		// Example: parent 600 wide with columnCount 2 gives columns of 300; a 150 by 100 prefab
		// scales by 2, so rows are 200 high; 5 items need 3 rows, making the parent 600 high,
		// centred by the ±300 offsets below.
		float colomnWidth = parentRT.rect.width / columnCount;
		float scaleFactor = colomnWidth / itemSizeRT.rect.width;
		float rowHeight = itemSizeRT.rect.height * scaleFactor;

		int rowCount = size / columnCount;
		if (size % columnCount > 0)
			rowCount++;

		//adjust for non multiple rows
		float scrollWindowHeight = rowHeight * rowCount ;
		parentRT.offsetMin = new Vector2(parentRT.offsetMin.x, -scrollWindowHeight/2);
		parentRT.offsetMax = new Vector2(parentRT.offsetMax.x, scrollWindowHeight/2);

		// j is a 1-based row number that rises on the first item of each row, so the first row's
		// bottom edge sits one row height below the parent's top and offsetMax lifts its top to
		// that edge.
		int j = 0;
		for (int i = 0; i < size; i++)
		{
			if (i % columnCount == 0)
				j++;

			//Instantiate prefab
			GameObject newItem = Instantiate(Prefab);

			newItem.transform.SetParent (ParentObj.transform,false);

			RectTransform rt = newItem.GetComponent<RectTransform>();

			float x = -parentRT.rect.width /2 + colomnWidth * (i % columnCount);
			float y =  parentRT.rect.height / 2 - rowHeight * j;
			rt.offsetMin = new Vector2( x, y );

			x = rt.offsetMin.x + colomnWidth;
			y = rt.offsetMin.y + rowHeight;
			rt.offsetMax = new Vector2( x,y );

			// Scale and z are reset after parenting so each button keeps its 2D size and depth
			// under the new parent.
			rt.localScale = new Vector3(1f,1f,1f);
			rt.localPosition = new Vector3(rt.localPosition.x,rt.localPosition.y,0);

			//add items properties to item
			InventoryItem Item = newItem.GetComponent<InventoryItem>();
			string itemName = mySelectedInventoryItems[i].getName();
			float itemCost = mySelectedInventoryItems[i].getValue();
			int itemIndex = mySelectedInventoryItems[i].getIndex();
			Item.AddProperties(TGLgroup,CategoryType,itemName,itemCost,itemIndex,this);

			myInventoryItems.Add(Item);
		}
		selectDefault();
	}

	/// <summary>
	/// Runs only after DrawingTasks built at least one item, so index 0 exists. It finds the
	/// highest value among the filtered entries, then triggers every built item whose getDmg equals
	/// it; a tie triggers more than one.
	/// </summary>
	void selectDefault()
	{
		float value = mySelectedInventoryItems[0].getValue();
		if(mySelectedInventoryItems.Count>1)
		{
			for(int i=1;i<mySelectedInventoryItems.Count;i++)
			{
				if(mySelectedInventoryItems[i].getValue()>value)
				{
					value = mySelectedInventoryItems[i].getValue();
				}
			}
		}
		for(int j=0;j<myInventoryItems.Count;j++)
		{
			if(myInventoryItems[j].getDmg() == value)
			{
				myInventoryItems[j].actionOfItem();
			}
		}
	}

	public void SelectedItem(string _name,float _damage,string _cat,int _index,Sprite _bg)
	{
		print ("Name: " + _name);
		print ("Damage: " + _damage);
		print ("Category: " + _cat);
		SelectedIcon.overrideSprite = _bg;
		// The category name holds the damage and category + "_Upgrade" holds the index, so the
		// last selection per category wins.
		PlayerPrefs.SetFloat(_cat,_damage);
		PlayerPrefs.SetInt(_cat+"_Upgrade",_index);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
