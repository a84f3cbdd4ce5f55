/*
 * Drives one row of the daily task list, whose state is stored in PlayerPrefs under the
 * GameObject's name as NotDone, Done or Claimed. A timer task counts down in Update from the time
 * given to setTimerStatus and becomes Done at zero. A kill task compares
 * GameConstants.getDailyChiefs with the target from setKillStatus whenever UpdateKills or
 * UpdateRecords runs. ActionBtn shows a popup for each state and, on Done, pays the reward through
 * GameController, marks the task Claimed and lowers TotalDailyTask, setting DailyTaskAll to Done
 * once that count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskComponent : MonoBehaviour {

	public Text rewardText, taskStatus;
	public AudioClip clicked, Completed, Collected;
	public Image bar;
	public  Button btn;
	public Text TaskTitle;
	public Sprite icooGold,iconCash;
	public Image RewardIcon;

	public string taskType;
	/// <summary>
	/// True while Update still has to poll or count down; setTimerStatus turns it on and each
	/// finishing branch turns it off.
	/// </summary>
	private bool isTime = false;
	private int totalKill = 0, kills = 0;
	public float  timer;
	public float totalTime;

	private GameController GC;
	/// <summary>
	/// Set once the kill target is reached, so later UpdateKills calls only redraw the completed
	/// row.
	/// </summary>
	private bool isKilled = false;
		
	
	public string rewardType;
	public int rewardValue;
	void OnEnable(){
		Text btntext  = btn.GetComponentInChildren<Text>();
		btntext.text = "In Progress";

		GC = FindObjectOfType <GameController>();

		btn.interactable = true;

	}

	public void UpdateRecords(){

		Start();
	}
	/// <summary>
	/// Only kill tasks are refreshed here; timer tasks are driven from Update.
	/// </summary>
	void Start(){
		if(taskType.Equals("kill_target")){
			UpdateKills();
		}

	}

	void Sound (AudioClip aud){
		if (PlayerPrefs.GetString("Sounds").Equals("True")){
			GetComponent<AudioSource>().PlayOneShot(aud);
			print ("Name Sound of  : "+gameObject.name);
		}

	}

	void Update () {

		if (isTime){
			if (PlayerPrefs.GetString(gameObject.name).Equals("Done")){
				OnCompletedUI();
				
				btn.interactable = true;
				isTime = false;
			}
			else if (PlayerPrefs.GetString(gameObject.name).Equals("Claimed")){
				Text btntext  = btn.GetComponentInChildren<Text>();

				// DailyTasks resets TotalDailyTask to the day's task count on every load, so each
				// already claimed row subtracts itself here to keep the count at the number of
				// unclaimed tasks.
				PlayerPrefs.SetInt("TotalDailyTask",PlayerPrefs.GetInt("TotalDailyTask")-1);
				taskStatus.text = string.Format("{0:0}:{1:00}", 0,0);
				bar.fillAmount = 1;
				btntext.text = "Claimed";
				isTime = false;
			}
			else {
			timer -= Time.deltaTime;
			// With timer at 125.5, mins is 2 and secs is 5, shown as 2:05.
			int mins = Mathf.FloorToInt (timer / 60.0f);
			int secs = Mathf.FloorToInt (timer - mins * 60);
			taskStatus.text = string.Format ("{0:0}:{1:00}", mins, secs);
			
			// The fill falls from 1 toward 0 as the remaining time runs down.
			bar.fillAmount = timer/totalTime;
			
			if (timer <= 0){

				isTime = false;
				// Only a NotDone task moves to Done here, so the completion sound and UI happen
				// once.
				if(PlayerPrefs.GetString(gameObject.name).Equals("NotDone")){
					PlayerPrefs.SetString(gameObject.name,"Done");
					Text btntext  = btn.GetComponentInChildren<Text>();
					btntext.text = "Claim";

					Sound(Completed);
					OnCompletedUI();

				}
				
			}
		} 
		}
		
	}

	void OnCompletedUI(){
		bar.fillAmount = 1;
		if (taskType == "timer"){

			Text btntext  = btn.GetComponentInChildren<Text>();
			btntext.text = "Claim";
			taskStatus.text = string.Format ("{0:0}:{1:00}", 0,0);
		}
		else if (taskType == "kill_target"){

			Text btntext  = btn.GetComponentInChildren<Text>();
			btntext.text = "Claim";
			taskStatus.text = totalKill.ToString() + "/"+  totalKill.ToString();
		}

	}

	public void UpdateKills(){

		if(taskType.Equals("kill_target")){
		if (PlayerPrefs.GetString(gameObject.name).Equals("Claimed")){
				taskStatus.text = totalKill.ToString() + "/"+  totalKill.ToString();
			Text btntext  = btn.GetComponentInChildren<Text>();
			btntext.text = "Claimed";
			// As in Update, a claimed row lowers the count that DailyTasks reset on load.
			PlayerPrefs.SetInt("TotalDailyTask",PlayerPrefs.GetInt("TotalDailyTask")-1);
			bar.fillAmount = 1;
			}
			else if(isKilled){

				OnCompletedUI();
			}
			else{

				// Multiplying by 1.0f forces float division; 3 chiefs against a target of 5 fills
				// the bar to 0.6.
				bar.fillAmount = (GameConstants.getDailyChiefs()*1.0f/totalKill);

				taskStatus.text = GameConstants.getDailyChiefs().ToString() + "/"+  totalKill.ToString();
				if(GameConstants.getDailyChiefs() >= totalKill && !isKilled){

					taskStatus.text = totalKill.ToString() + "/"+  totalKill.ToString();


					// The state changes only from NotDone, so a task already Done keeps its state
					// while still getting the completed UI.
					if(PlayerPrefs.GetString(gameObject.name).Equals("NotDone")){
						PlayerPrefs.SetString(gameObject.name,"Done");

					}
						Sound(Completed);
					OnCompletedUI();

					isKilled = true;


				}
			}
		}
	}
	public void setTimerStatus(float time){

		// The target arrives in minutes; 10 becomes 600 seconds.
		totalTime = time*60;
		// The saved Timer value, which DailyTasks deletes on quit, is subtracted; with Timer at
		// 120 and a 10-minute task, 480 seconds remain.
		timer = totalTime  - PlayerPrefs.GetFloat("Timer");
		print("Game Time : "+PlayerPrefs.GetFloat("Timer")+"  Total Time : "+totalTime);

		isTime = true;
	}

	public void setKillStatus(int totalTarget){

		totalKill = totalTarget;

	}

	public void setReward(string type,int value){

		if(type == "cash"){
			rewardText.text = "Cash " +value.ToString();
			RewardIcon.sprite = iconCash;
		}
		else if (type =="gold"){
			rewardText.text = "Gold " +value.ToString();
			RewardIcon.sprite = icooGold;
		}
		// Kept for ActionBtn, which pays rewardValue only for the types cash and gold.
		rewardType = type;
		rewardValue = value;

	}
	public void setTaskTitle(string title){
	
		TaskTitle.text = title;
	}
	public void ActionBtn(){//task done claimed

		Sound (clicked);
		if(PlayerPrefs.GetString(gameObject.name).Equals("NotDone")){

			GameController GC = FindObjectOfType <GameController>();
			
			GameObject popupGO = Instantiate (GC.popup);
			
			popupGO.name ="TaskNotDone";
			popupGO.GetComponent<PopUp>().setPopUp("Task is in progress!","Complete it to claim your reward.","OK","ok");
			
			popupGO.gameObject.transform.SetParent(GC.gameObject.transform, false);

		}
		else if (PlayerPrefs.GetString(gameObject.name).Equals("Claimed")){
			

			GameController GC = FindObjectOfType <GameController>();
			
			GameObject popupGO = Instantiate (GC.popup);

			// A count at or below zero means every task of the day has been claimed, so the longer
			// message tells the player to return tomorrow.
			if(PlayerPrefs.GetInt("TotalDailyTask")<= 0)
				popupGO.GetComponent<PopUp>().setPopUp("Already Claimed","You have claimed this reward \n already Come back tomorrow for more","OK","ok");

			else 
			popupGO.GetComponent<PopUp>().setPopUp("Already Claimed","You have claimed this reward","OK","ok");

			popupGO.name ="TaskClaimedDone";

			popupGO.gameObject.transform.SetParent(GC.gameObject.transform, false);

			print ("Total daily tasks : _ " + PlayerPrefs.GetString("DailyTaskAll") +" _ " +PlayerPrefs.GetInt("TotalDailyTask")); 


		}
		else if (PlayerPrefs.GetString(gameObject.name).Equals("Done")){

			GameController GC = FindObjectOfType <GameController>();

			GameObject popupGO = Instantiate (GC.popup);
			
			if (rewardType == "cash"){

				GC.UpdateCash(rewardValue);

				string msg  = "Congrats! You got " + rewardValue.ToString() +" Cash Reward!";
				
				popupGO.GetComponent<PopUp>().setPopUp("Task Completed!",msg,"CONTINUE","ok");
			}
			else if(rewardType == "gold"){
				GC.UpdateGold(rewardValue);

				string msg  = "Congrats! You got " + rewardValue.ToString() +" Gold Reward!";
				
				popupGO.GetComponent<PopUp>().setPopUp("Task Completed!",msg,"CONTINUE","ok");
			}
			popupGO.name ="TaskDone";
			popupGO.gameObject.transform.SetParent(GC.gameObject.transform, false);

			Sound(Collected);
			
			Text btntext  = btn.GetComponentInChildren<Text>();
			btntext.text = "Claimed!";

			// Marking Claimed here sends a second press to the Claimed branch instead of paying
			// again.
			PlayerPrefs.SetString(gameObject.name,"Claimed");
			PlayerPrefs.SetInt("TotalDailyTask",PlayerPrefs.GetInt("TotalDailyTask")-1);

			// Clamps the count at 0 and sets DailyTaskAll, which DailyTasks.checkDay reads before
			// moving to the next day.
			if(PlayerPrefs.GetInt("TotalDailyTask")<= 0){		
				PlayerPrefs.SetString("DailyTaskAll","Done");
				PlayerPrefs.SetInt("TotalDailyTask",0);
			}

			print ("Total daily tasks : _ " + PlayerPrefs.GetString("DailyTaskAll") +" _ " +PlayerPrefs.GetInt("TotalDailyTask")); 
		}
	}
}
