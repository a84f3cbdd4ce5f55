/*
 * Draws the levels of a season's series (GameData.xml through GameDataReader) as buttons under
 * LevelsParent, one LevelPrefab each, named "Level_N" and showing N. Levels up to the given
 * unlocked number can be played (the first one always). Playing one stores what the stealth level
 * reads (season, series, level, its targets, time and rewards) and loads GamePlayZalrotro through
 * the Loading prefab. UnlockAllLevels opens every level of every season and series.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIManager : MonoBehaviour {

	public GameObject LevelPrefab;
	public Transform LevelsParent;
	public GameObject LoadingObj;

	string Season;
	string Series;
	int Unlocked;
	List<GameObject> DrawnLevels = new List<GameObject>();

	GameDataReader.Series getSeries(string season, string series) {
		GameDataReader Reader = FindObjectOfType<GameDataReader>();
		for (int i = 0; i < Reader.AllSeason.Count; i++) {
			if (Reader.AllSeason[i].Name == season) {
				for (int j = 0; j < Reader.AllSeason[i].listOfSeries.Count; j++) {
					if (Reader.AllSeason[i].listOfSeries[j].Name == series) {
						return Reader.AllSeason[i].listOfSeries[j];
					}
				}
			}
		}
		return null;
	}

	public void DrawUI(string season, string series, int unlocked) {
		Season = season;
		Series = series;
		// The first level of a series is open before anything is completed.
		Unlocked = Mathf.Max(unlocked, 1);

		foreach (GameObject old in DrawnLevels) {
			Destroy(old);
		}
		DrawnLevels.Clear();

		List<GameDataReader.Levels> levels = getSeries(season, series).listOfLevels;
		for (int i = 0; i < levels.Count; i++) {
			int number = levels[i].levelNo;
			GameObject item = Instantiate(LevelPrefab);
			item.name = "Level_" + number.ToString();
			item.transform.SetParent(LevelsParent, false);
			item.GetComponentInChildren<Text>().text = number.ToString();
			Button btn = item.GetComponent<Button>();
			btn.interactable = number <= Unlocked;
			btn.onClick.AddListener(() => {
				PlayLevel(number);
			});
			DrawnLevels.Add(item);
		}
	}

	public void PlayLevel(int number) {
		if (number > Unlocked) {
			return;
		}
		GameDataReader.Levels level = null;
		foreach (GameDataReader.Levels l in getSeries(Season, Series).listOfLevels) {
			if (l.levelNo == number) {
				level = l;
			}
		}

		PlayerPrefs.SetString("GPSeason", Season);
		PlayerPrefs.SetString("GPSeries", Series);
		PlayerPrefs.SetInt(Season + Series + "_Level", number);
		// _LevelComp is one past the highest open level; Game_Controller raises it when that level is won.
		if (PlayerPrefs.GetInt(Season + Series + "_LevelComp") <= number) {
			PlayerPrefs.SetInt(Season + Series + "_LevelComp", number + 1);
		}
		PlayerPrefs.SetInt("GPChiefs", level.Chiefs);
		PlayerPrefs.SetInt("GPCommandors", level.Commandors);
		PlayerPrefs.SetInt("GPSoldiers", level.Soldiers);
		PlayerPrefs.SetInt("GPRangers", level.Rangers);
		PlayerPrefs.SetString("GPTarget", level.MainTarget);
		PlayerPrefs.SetFloat("GPTime", level.LevelTime);
		PlayerPrefs.SetInt("CashReward", level.CashReward);
		PlayerPrefs.SetInt("GoldReward", level.GoldReward);
		PlayerPrefs.SetInt("XpReward", level.Xp);

		GameController GC = FindObjectOfType<GameController>();
		GameObject loading = Instantiate(LoadingObj);
		loading.GetComponent<Loading>().levelName("GamePlayZalrotro");
		loading.gameObject.transform.SetParent(GC.gameObject.transform, false);
	}

	public void UnlockAllLevels() {
		GameDataReader Reader = FindObjectOfType<GameDataReader>();
		foreach (GameDataReader.Seasons season in Reader.AllSeason) {
			foreach (GameDataReader.Series series in season.listOfSeries) {
				PlayerPrefs.SetInt(season.Name + series.Name + "_LevelComp", series.listOfLevels.Count + 1);
			}
		}
		PlayerPrefs.SetString("Christmas_All_Levels", "Done");
	}
}
