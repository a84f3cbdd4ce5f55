/*
 * Rebuilds a horizontal scroll list each time the object is enabled. Old children of scrollContent
 * are destroyed, noOfItems copies of item named "1" upward are parented under it, and the content
 * is widened to fit. Start sets the same width again through the same method.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicHorizontalSlider : MonoBehaviour
{

	public int noOfItems;
	public GameObject item;
	public GridLayoutGroup gridLayout;
	public RectTransform scrollContent;
	public ScrollRect scrollRect;
	public Rect cellPos;


	void OnEnable(){
		InitializeList ();
	}

	void ClearOldElement ()
	{
		for (int i=0; i < scrollContent.transform.childCount; i++) {
			Destroy (scrollContent.transform.GetChild (i).gameObject);
		}
	}


	public void SetContentHeight(){
		// Destroy takes effect at frame end, so the old children still count in childCount; the
		// width follows noOfItems instead. With 5 items the width is 4 * 200 = 800 beyond the first.
		float scrollContentHeight = (noOfItems - 1) * 200;
		Debug.Log ("scrollContentHeight = "+scrollContentHeight);
		scrollContent.sizeDelta = new Vector2 (scrollContentHeight, scrollContent.sizeDelta.y);
	}

	void InitializeList ()
	{
		ClearOldElement ();
		for (int i = 0; i < noOfItems; i++) {
			InitializeNewItem (string.Empty + (i + 1));
		}
		SetContentHeight ();
	}


	void InitializeNewItem (string name)
	{
		GameObject newItem = Instantiate (item);
		newItem.name = name;
		newItem.transform.parent = scrollContent.transform;
		newItem.GetComponent <RectTransform> ().rect.Set (cellPos.x, cellPos.y, cellPos.width, cellPos.height);
		newItem.SetActive (true);
	}
	void Start ()
	{
		SetContentHeight (); 

	}
	

	void Update ()
	{

	}
}
