/*
 * Counters kept in PlayerPrefs: kills today (DailyChiefs, read by the daily kill task), kills in
 * all (GameChiefs), the daily mission's state (DailyMission) and contracts done (GameContracts).
 * resetDailyPrefs starts a new day: no kills, the daily mission open again, no time played
 * (Timer, which the daily timer tasks count against).
 */
using UnityEngine;

public class GameConstants {

	public static int getDailyChiefs ()
	{
		return PlayerPrefs.GetInt ("DailyChiefs");
	}

	public static void setDailyChiefs (int kills)
	{
		PlayerPrefs.SetInt ("DailyChiefs", PlayerPrefs.GetInt ("DailyChiefs") + kills);
	}

	public static void setGameChiefs ()
	{
		PlayerPrefs.SetInt ("GameChiefs", PlayerPrefs.GetInt ("GameChiefs") + 1);
	}

	public static void setDailyMission (string status)
	{
		PlayerPrefs.SetString ("DailyMission", status);
	}

	public static void setGameContracts ()
	{
		PlayerPrefs.SetInt ("GameContracts", PlayerPrefs.GetInt ("GameContracts") + 1);
	}

	public static void resetDailyPrefs ()
	{
		PlayerPrefs.SetInt ("DailyChiefs", 0);
		PlayerPrefs.SetString ("DailyMission", "NotDone");
		PlayerPrefs.SetFloat ("Timer", 0);
	}
}
