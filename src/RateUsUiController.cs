/*
 * Rate prompt: ClosePress only hides the panel, while RatePress opens the store page for this
 * app's bundle identifier, stores 0 under "HasRate" in PlayerPrefs, then hides the panel.
 */
using UnityEngine;

public class RateUsUiController : MonoBehaviour
{
	
	
	
	void Awake ()
	{
	
	}
	
	
	
	void Update ()
	{
	
	}

		public void ClosePress ()
		{
                    this.gameObject.SetActive(false);
               }
		public void RatePress ()
		{
                    Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
                    PlayerPrefs.SetInt("HasRate", 0);
                    this.gameObject.SetActive(false);
               }
}
