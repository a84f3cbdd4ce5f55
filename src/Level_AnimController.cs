/*
 * Chooses the level intro at scene start from the stored level of the current season and series.
 */
using UnityEngine;
public class Level_AnimController : MonoBehaviour
{
	public GameObject[] LevelAnimations;
	public GameObject Gameplay;
	public GameObject Third_Lvl_StartAnim;
	public GameObject Second_Level_Anim;
	int LevelNo;
	void Start ()
	{
		// Stored levels start at 1, so a stored 3 gives index 2.
		LevelNo = PlayerPrefs.GetInt (PlayerPrefs.GetString ("GPSeason") + PlayerPrefs.GetString ("GPSeries") + "_Level") - 1;
		if (LevelNo <= 2) {
			// The first visit to index 2 plays its special intro and sets FirstTime to 1. Later
			// visits play the regular one and set it to 2, the value Indicator checks.
			if (LevelNo == 2 && PlayerPrefs.GetInt ("FirstTime", 0) == 0) {
				Third_Lvl_StartAnim.SetActive (true);
				PlayerPrefs.SetInt ("FirstTime", 1);
			} else if (LevelNo == 1 && PlayerPrefs.GetInt ("SecFirstTime", 0) == 0) {
				Second_Level_Anim.SetActive (true);
				PlayerPrefs.SetInt ("SecFirstTime", 1);
			} else if (LevelAnimations [LevelNo] != null) {
				LevelAnimations [LevelNo].SetActive (true);
				if (LevelNo == 2) {
					PlayerPrefs.SetInt ("FirstTime", 2);
				}
			} else {
				Gameplay.SetActive (true);
			}
		} else {
			Gameplay.SetActive (true);
		}
		 
	}

	void Update ()
	{
	
	}
}
