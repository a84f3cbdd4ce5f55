/*
 * Pages of a horizontal ScrollRect on this object, one page per child of its content. The calls
 * move the current page (kept within the pages) and Update eases the scroll position to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollSnapRect : MonoBehaviour {

	public float Lerp_Speed = 10f;

	ScrollRect Scroll;
	int CurrentPage;
	float LerpTo;
	bool Lerp;

	void Awake ()
	{
		Scroll = gameObject.GetComponent<ScrollRect> ();
	}

	public void LerpToPage (int page)
	{
		int Pages = Scroll.content.childCount;
		CurrentPage = Mathf.Clamp (page, 0, Pages - 1);
		LerpTo = 0;
		if (Pages > 1) {
			LerpTo = CurrentPage * 1f / (Pages - 1);
		}
		Lerp = true;
	}

	public void NextScreen ()
	{
		LerpToPage (CurrentPage + 1);
	}

	public void PreviousScreen ()
	{
		LerpToPage (CurrentPage - 1);
	}

	public int getCurrentPage ()
	{
		return CurrentPage;
	}

	void Update ()
	{
		if (Lerp) {
			Scroll.horizontalNormalizedPosition = Mathf.Lerp (Scroll.horizontalNormalizedPosition, LerpTo, Lerp_Speed * Time.deltaTime);
			if (Mathf.Abs (Scroll.horizontalNormalizedPosition - LerpTo) < 0.001f) {
				Scroll.horizontalNormalizedPosition = LerpTo;
				Lerp = false;
			}
		}
	}
}
