/*
 * Runs one gameplay session: Start reads the chosen season, series and level from PlayerPrefs,
 * activates the matching level object, and loads enemy counts, the target count and the time
 * limit. Update counts the timer down while the game is neither paused nor over; reaching zero, or
 * a PlayerDead call, runs OnGameOver, while kill reports that reach the target total run OnGameUp.
 * Both coroutines set the static isOver flag, record GameStatus and elapsed time, update level
 * progress on success, then after a short wait call showLoadingBar, which spawns a loading prefab
 * pointed at a scene. Pause state lives in isPause, which Hud and setPauseStatus change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; //Don not forget to add this line for updating UI
using System;

public class GamePlayController : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by every instance and outlives a scene load; Start clears it, and
	/// both end coroutines set it before their first yield so later kills and timer ticks cannot
	/// start another ending.
	/// </summary>
	public static bool isOver=false;
	public int size;
	public AudioClip click;
	public GameObject pauseMenu;

	public NavMeshAgent agent;
	public int chiefs;
	public int rangers;
	public int commandors;
	public int soldiers;
	/// <summary>
	/// Remaining seconds, loaded from GPTime in Start and reduced by Time.deltaTime in Update.
	/// </summary>
	public float time;

	public AudioSource Musics;

	public GameObject PopObj;
	public GameObject[] Levels;

	public GameObject ObjectivePanel;
	private bool isGameStarted;
	public Text GameTimerTxt;
	public int total_target;
	private bool isLoading;
	public GameObject LoadingObj;
	public GameObject ControllerObj;
	public Text hitText;
	public Text targetText;
	public Text scoreTxt;
	public Image blacky;
	/// <summary>
	/// Holds the last pause-menu choice or end status; the "paused" path of showLoadingBar reads it
	/// to pick a scene, so pauseButtonsAction sets it before calling.
	/// </summary>
	string action;
	private int targetKilled;
	private bool isTimeUp;
	public Text progressTxt;
	/// <summary>
	/// Kept apart from targetKilled; each counter is checked against total_target by itself, so
	/// kills reported through one method never count toward the other.
	/// </summary>
	private int targetKilledShotgun;
	private int myScore;
	private int myBonus;
	public GameObject CanvasObj;
	public bool isPause;


	void EnableLevel(){
		print ("'***********************************************'");
		// The level number stored under season + series + "_Level" is 1-based, so level 1 enables
		// Levels[0].
		Levels[PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level")-1].SetActive(true);
	}




	void Awake()
	{
		if(PlayerPrefs.GetString("Musics").Equals("True"))
		{
			Musics.Play();
		}
		else
		{
			Musics.Stop();
		}
		// Near-instant fade of the overlay to transparent; the last argument makes the fade ignore
		// Time.timeScale.
		blacky.CrossFadeAlpha(0f,0.01f,true);
		// First run only: storing Hint keeps later sessions from showing this popup, and isPause
		// starts true so Update does not run the timer until isPause is cleared.
		if(!PlayerPrefs.HasKey("Hint"))
		{
			PlayerPrefs.SetString("Hint","NotDone");
			GameObject obj=Instantiate(PopObj);
			obj.name="Hint";
			obj.GetComponent<PopUp>().setPopUp("Sensitivity Option","*You can change the Aiming Sensitivity in Pause Menu","OK","sens");
			obj.gameObject.transform.SetParent (CanvasObj.gameObject.transform,false);
			isPause=true;
		}
		else
		{
			isPause=false;
		}
		// Hidden at start; getHitPoint fades it back in.
		hitText.CrossFadeAlpha(0f, 1f, true);

	}

	public void PlayerDead()
	{
		// Clearing isGameStarted first stops Update's countdown branch, so the timer cannot start
		// a second OnGameOver.
		isGameStarted = false;
		StartCoroutine(OnGameOver ());
	}

	// Use this for initialization
	public void Start () 
	{

		print ("==========================================");
		print ("Mission "+PlayerPrefs.GetString("GPSeason"));
		print ("Series "+PlayerPrefs.GetString("GPSeries"));
		print ("Level "+PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level"));
		print ("Level Completed "+PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp"));
		print ("Chiefs "+PlayerPrefs.GetInt("GPChiefs"));
		print ("Commandors "+PlayerPrefs.GetInt("GPCommandors"));
		print ("Rangers "+PlayerPrefs.GetInt("GPRangers"));
		print ("Soldiers "+PlayerPrefs.GetInt("GPSoldiers"));
		print ("Main Target "+PlayerPrefs.GetString("GPTarget"));
		print ("==========================================");

		// Enables the level object before the counts below are read for it.
		EnableLevel();
		chiefs = PlayerPrefs.GetInt("GPChiefs");
		soldiers = PlayerPrefs.GetInt("GPSoldiers");
		rangers = PlayerPrefs.GetInt("GPRangers");
		commandors = PlayerPrefs.GetInt("GPCommandors");
		// The target name forms the count key: if GPTarget is "Soldiers", the total is read from
		// GPSoldiers, the same key read into soldiers above.
		total_target = PlayerPrefs.GetInt("GP"+PlayerPrefs.GetString("GPTarget"));
		targetText.text = (total_target-targetKilled).ToString();
		progressTxt.text = PlayerPrefs.GetString("GPTarget") +" Remaining";
		// Clears the stored bonus so the results screen starts from 0 until addScoreBonus writes a
		// new total.
		PlayerPrefs.SetInt("LevelBonus", 0);
		Time.timeScale = 1;
		time = PlayerPrefs.GetFloat("GPTime");
		// isOver is static and may still be true from the last session, so it is reset here before
		// the game is marked as started.
		isOver = false;
		isGameStarted = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isPause)return;
		if (isGameStarted && !isOver) 
		{
			time -= Time.deltaTime;

			// Example: time 3725.4 gives minutes 62, hours 1 and seconds 5; with minutes taken mod
			// 60 and formatted without padding, the label reads "01:2:05".
			int minutes = Mathf.FloorToInt(time / 60F);
			int hours = Mathf.FloorToInt(minutes /60F);
			int seconds = Mathf.FloorToInt(time - minutes * 60);
			GameTimerTxt.text = string.Format("{00:00}:{01:0}:{02:00}",hours,minutes%60,seconds);

			// Anything under one second counts as expired; time is clamped to 0 and isGameStarted
			// cleared so this branch fires only once.
			if (time < 1) {
				time = 0;
				isGameStarted = false;
				StartCoroutine(OnGameOver ());

			}
		}


		
	}

	public void getCountForAnimal()
	{
	}

	public void getHitPoint(string name)
	{
		hitText.text = name + " Shot";
		// Fades the label in over 0.2 s; delayed fades it out again two seconds later.
		hitText.CrossFadeAlpha(1f, 0.2f, true);
		StartCoroutine (delayed());
	}

	IEnumerator delayed()
	{
		yield return new WaitForSeconds (2f);
		hitText.CrossFadeAlpha(0f, 0.2f, true);
	}

	public void getTarget(int count)
	{
		// Kills add up, and the label shows what is left: total_target 10 with 3 killed shows "7".
		targetKilled+=count;
		targetText.text = (total_target-targetKilled).ToString();
		progressTxt.text = PlayerPrefs.GetString("GPTarget") +" Remaining";
		// OnGameUp sets isOver before it first yields, so a kill reported after the level ends
		// does not start it again.
		if(targetKilled>=total_target && !isOver)
		{
			StartCoroutine(OnGameUp());
		}
	}

	public void getTargetKilledShotgun(int kills)
	{
		targetKilledShotgun += kills;
		targetText.text = (total_target-targetKilledShotgun).ToString();
		progressTxt.text = PlayerPrefs.GetString("GPTarget") +" Remaining";
		if(targetKilledShotgun>=total_target && !isOver)
		{
			StartCoroutine(OnGameUp());
		}
	}

	/// <summary>
	/// Score and bonus are running totals, written to PlayerPrefs on every call so the results
	/// screen can read the latest values.
	/// </summary>
	public void addScoreBonus(int score,int bonus)
	{
		myScore+= score;
		myBonus+=bonus;
		scoreTxt.text = myScore.ToString();
		PlayerPrefs.SetInt("PlayerGameScore",myScore);
		PlayerPrefs.SetInt("LevelBonus",myBonus);
	}

	/// <summary>
	/// Failure path: marks GameStatus "GameOver", resets the Daily mission flag for Daily series,
	/// disables ControllerObj, logs "Failed" with "On Level_N", adds this session's time to Timer,
	/// then after one second loads the main scene through showLoadingBar.
	/// </summary>
	public IEnumerator OnGameOver()
	{
		PlayerPrefs.SetString("GameStatus","GameOver");
		isOver = true;
		if(PlayerPrefs.GetString("GPSeries")=="Daily")
			GameConstants.setDailyMission("NotDone");
		ControllerObj.SetActive(false);
		string data = "On Level_"+PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level").ToString();
		IntegrationManager.Instance.UpdateAnalytics("Level Status","Failed",data,1);
		PlayerPrefs.SetFloat("Timer",PlayerPrefs.GetFloat("Timer")+Time.timeSinceLevelLoad);
		yield return new WaitForSeconds (1f);
		showLoadingBar("gameover");
	}

	/// <summary>
	/// Success path: sets isOver and disables ControllerObj first, then updates progress per series
	/// before logging "Completed" and, after two seconds, loading the main scene.
	/// </summary>
	private IEnumerator OnGameUp()
	{
		isOver = true;
		ControllerObj.SetActive(false);
		PlayerPrefs.SetString("GameStatus","GameUp");
		isGameStarted = false;
		if(PlayerPrefs.GetString("GPSeries")=="Daily")
		{
			GameConstants.setDailyMission("Done");
			// The completion moment is stored as DateTime binary text, with a remaining time of
			// 86400 seconds, one day.
			PlayerPrefs.SetString("DailyMissionTime",DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetFloat("DailyMissionRemainingTime",86400);
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level")<10)
			{
				// _LevelComp grows only when it is exactly one above the level just played: level
				// 3 with LevelComp 4 becomes 5, while replaying level 2 with LevelComp 4
				// (difference 2) changes nothing.
				int loco = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level");
				if(loco==1)
				{
					PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp",PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")+1);
				}
			}
			else
			{
				// From level 10 on, _LevelComp is set back to 2 instead of growing.
				PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp",2);
			}
		}
		else if(PlayerPrefs.GetString("GPSeries")=="Support")
		{
			// Only the Support series calls setGameContracts.
			GameConstants.setGameContracts();
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level")<10)
			{
				int loco = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level");
				if(loco==1)
				{
					PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp",PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")+1);
				}
			}
			else
			{
				PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp",2);
			}
		}
		else if(PlayerPrefs.GetString("GPSeries")=="Primary")
		{
			// Primary follows the same below-10 rule but has no branch for level 10 or above, so
			// _LevelComp is left unchanged there.
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level")<10)
			{
				int loco = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level");
				if(loco==1)
				{
					PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp",PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")+1);
				}
			}
		}
		string data = "On Level_"+PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_Level").ToString();
		IntegrationManager.Instance.UpdateAnalytics("Level Status","Completed",data,1);
		PlayerPrefs.SetFloat("Timer",PlayerPrefs.GetFloat("Timer")+Time.timeSinceLevelLoad);
		yield return new WaitForSeconds (2f);
		showLoadingBar("gameup");
	}

	/// <summary>
	/// "paused" reloads the current scene for action "replay" or goes to Main for "main", also
	/// clearing GameStatus; "gameover" and "gameup" always go to Main and leave GameStatus as the
	/// end coroutine set it, the key GameUp.Start branches on.
	/// </summary>
	public void showLoadingBar(string gameStatus)
	{
		if(gameStatus.Equals("paused"))
		{
			GameObject ldg = Instantiate(LoadingObj);
			ldg.name="Loading...";
			if(action.Equals("replay"))
			{
				PlayerPrefs.SetFloat("Timer",PlayerPrefs.GetFloat("Timer")+Time.timeSinceLevelLoad);
				ldg.GetComponent<Loading>().levelName(Application.loadedLevelName);
			}
			else if(action.Equals("main"))
			{
				PlayerPrefs.SetFloat("Timer",PlayerPrefs.GetFloat("Timer")+Time.timeSinceLevelLoad);
				ldg.GetComponent<Loading>().levelName("Main");
				PlayerPrefs.SetString("GameStatus","NONE");
			}
			ldg.gameObject.transform.SetParent (CanvasObj.transform,false);
		}
		else if(gameStatus.Equals("gameover") || gameStatus.Equals("gameup"))
		{
			action = gameStatus;
			GameObject ldg = Instantiate(LoadingObj);
			ldg.name="Loading...";
			PlayerPrefs.SetFloat("Timer",PlayerPrefs.GetFloat("Timer")+Time.timeSinceLevelLoad);
			ldg.GetComponent<Loading>().levelName("Main");
			ldg.gameObject.transform.SetParent (CanvasObj.transform,false);
		}
	}

	public void pauseButtonsAction(string type)
	{
		// The click plays only when the Sounds preference is the string "True"; any other type
		// than "replay" or "main" only plays the sound.
		if(PlayerPrefs.GetString("Sounds").Equals("True") )
		{
			GetComponent<AudioSource>().PlayOneShot(click);
		}
		if(type.Equals("replay"))
		{
			action = type;
			showLoadingBar("paused");
		}
		else if(type.Equals("main"))
		{
			action = type;
			showLoadingBar("paused");
		}
	}

	public void setPauseStatus(bool status)
	{
		// While isPause is true, Update returns at once, so the timer freezes.
		isPause = status;
	}

	public bool getPauseStatus()
	{
		return isPause;
	}

	public void Hud(string name)
	{
		// Only "pause" is handled: it sets isPause and spawns the pause menu under the canvas.
		if(name.Equals("pause")) {
			if(PlayerPrefs.GetString("Sounds").Equals("True") )
			{
				GetComponent<AudioSource>().PlayOneShot(click);
			}
			isPause = true;
			GameObject gameObj = Instantiate(pauseMenu);
			gameObj.transform.SetParent (CanvasObj.transform,false);
			gameObj.name="PauseMenu";
		}
	}
}
