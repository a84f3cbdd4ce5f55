/*
 * Shows the end-of-level results screen. Start seeds review and offer counters, then branches on
 * the GameStatus key: on GameUp it shows rewards, grants XP through GameController and starts the
 * XP bar animation; on GameOver it shows bonus and score and enables collecting at once; both
 * branches show an ad. collectReward or Continue pays out through GameController, then reset
 * deletes the result keys, may open a review popup and destroys this screen. doubleReward with
 * "completed" raises the payout multiplier.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ChartboostSDK;

public class GameUp : MonoBehaviour {

	public GameController GameC;
	public Text LevelRewardCash;
	public Text LevelRewardGold;
	public Text BonusRewardCash;
	public Text XPReward;
	public Text XPNeededTxt;
	public Text LvLTxt;
	public int cashreward;
	public int goldreward;
	public int bonus;
	public int xp;
	public int score;
	public Text ScoreTxt;
	private string series;
	public Image xpBar;
	public GameObject CollectButtton;
	public ParticleSystem LvLParticles;
	public int xpBoost;
	public int targetXp; //CURRENT XP
	private bool isBoost;
	public GameObject messageBox;
	public static int AdsCounter=0;
	private float timer;

	void OnEnable()
	{
		// Particles are stopped on enable so they play only when Update detects a level-up.
		if(LvLParticles!=null)
			LvLParticles.Stop(true);
	}

	/// <summary>
	/// Payout multiplier: starts at 1 and grows by 1 on each "completed" doubleReward, so one
	/// success pays double and two pay triple.
	/// </summary>
	private int counter = 1;


	// Use this for initialization
	void Start () 
	{
		if(!PlayerPrefs.HasKey("Review"))
		{
			PlayerPrefs.SetString("Review","NotDone");
		}

		if(!PlayerPrefs.HasKey("ReviewCount"))
		{
			PlayerPrefs.SetInt("ReviewCount",0);
		}

		if(!PlayerPrefs.HasKey("ChristmasOfferAds"))
		{
			PlayerPrefs.SetInt("ChristmasOfferAds",0);
		}
		GameC = FindObjectOfType<GameController>();
		if(PlayerPrefs.GetString("GameStatus").Equals("GameUp")) { //WHEN LEVEL IS COMPLETE
			LevelRewardCash.text = PlayerPrefs.GetInt("CashReward").ToString();
			LevelRewardGold.text = PlayerPrefs.GetInt("GoldReward").ToString();
			BonusRewardCash.text = PlayerPrefs.GetInt("LevelBonus").ToString();
			ScoreTxt.text = PlayerPrefs.GetInt("PlayerGameScore").ToString();
			// XP is granted before the bar animates; the bar then counts up to this reward total.
			GameC.UpdateXP(PlayerPrefs.GetInt("XpReward"));
			isBoost = true;
			targetXp=PlayerPrefs.GetInt("XpReward");
			XPNeededTxt.text = PlayerPrefs.GetInt("XpReward").ToString() + "/" + GameC.nextTargetXp.ToString();
			CollectButtton.SetActive(false);
			IntegrationManager.Instance.UpdateAnalytics("Game Completed");
			// Prefers a skippable video when one is ready, else an interstitial; the failure
			// branch below does the same with a Chartboost check.
			if(IntegrationManager.Instance.hasUnityAds_SkippableVideo())
			{
				IntegrationManager.Instance.ShowUnity_SkipableVideo();
			}
			else
			{
				IntegrationManager.Instance.ShowAdmobInterstetials();
			}

		} else if (PlayerPrefs.GetString("GameStatus").Equals("GameOver")) { //WHEN LEVEL IS FAILED
			BonusRewardCash.text = PlayerPrefs.GetInt("LevelBonus").ToString();
			ScoreTxt.text = PlayerPrefs.GetInt("PlayerGameScore").ToString();
			CollectButtton.SetActive(true);
			IntegrationManager.Instance.UpdateAnalytics("Game Over");

			if(Chartboost.hasInterstitial(CBLocation.Default))
			{
				IntegrationManager.Instance.ShowChartBoost_Interstitial();
			}
			else
			{
				IntegrationManager.Instance.ShowAdmobInterstetials();
			}



		}
		// Counts every results screen; reset shows the review popup once this passes 2 (the third
		// screen after a reset) and sets it back to 0.
		PlayerPrefs.SetInt("ReviewCount",PlayerPrefs.GetInt("ReviewCount")+1);
		print ("Level status : " +PlayerPrefs.GetString("GameStatus"));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isBoost) {
			// timer is never reset, so after the first half second the bar gains one point on
			// every frame.
			timer+= Time.deltaTime;
			if(timer>=0.5f)
			{
			xpBoost++;
			xpBar.fillAmount = (float)xpBoost / GameC.nextTargetXp;
			XPReward.text = "LvL "+GameC.currentLvl;
			XPNeededTxt.text = xpBoost.ToString() + "/" + GameC.nextTargetXp.ToString();
			// Example: with nextTargetXp 100 and reward 40, the bar stops at 40 (fill 0.4) via the
			// check below; a reward of 120 reaches 100 here first, fills the bar and plays the
			// level-up particles.
			if (xpBoost >= GameC.nextTargetXp) {
				xpBar.fillAmount = 1;
				isBoost=false;
				LvLParticles.Play(true);
				XPReward.text = "LvL "+GameC.currentLvl;
				CollectButtton.SetActive(true);
			}
			if (xpBoost >= targetXp) {
				xpBoost= targetXp;
				isBoost=false;
				CollectButtton.SetActive(true);
			}
			}
		}
	}

	public void collectReward()
	{
		// Cash is (CashReward + LevelBonus) times counter: reward 100, bonus 20, counter 2 pays
		// 240.
		GameC.UpdateCash(PlayerPrefs.GetInt("CashReward")*counter+PlayerPrefs.GetInt("LevelBonus")*counter);
		GameC.UpdateGold(PlayerPrefs.GetInt("GoldReward")*counter);
		GameC.UpdateScore(PlayerPrefs.GetInt("PlayerGameScore")*counter);
		reset();
		if(PlayerPrefs.GetString("ZalrotroTutorial")=="NotDone")
		{
			TutorialManager _tutMIgr = FindObjectOfType<TutorialManager>();
			if(_tutMIgr)
			{
				_tutMIgr.CheckStatus();
			}
		}
		// Every second collection resets this counter and opens the offer screen.
		PlayerPrefs.SetInt("ChristmasOfferAds",PlayerPrefs.GetInt("ChristmasOfferAds")+1);
		if(PlayerPrefs.GetInt("ChristmasOfferAds")>=2)
		{
			PlayerPrefs.SetInt("ChristmasOfferAds",0);
			GameC.OpenChristmasOffer();
		}
	}

	public void doubleReward(string msg)
	{	
		messageBox.SetActive(true);
		if(msg.Equals("failed")){
			messageBox.GetComponent<MessageBoxZalrotro>().UpdateMessage("failed! reward can't be doubled.");
		}else if(msg.Equals("completed")){
			messageBox.GetComponent<MessageBoxZalrotro>().UpdateMessage("congrats! reward has been doubled.");
			counter+=1;
			LevelRewardCash.text = (PlayerPrefs.GetInt("CashReward")*counter).ToString();
			LevelRewardGold.text =(PlayerPrefs.GetInt("GoldReward")*counter).ToString();
			BonusRewardCash.text = (PlayerPrefs.GetInt("LevelBonus")*counter).ToString();
			ScoreTxt.text = (PlayerPrefs.GetInt("PlayerGameScore")*counter).ToString();
		}else if(msg.Equals("incomplete")){
			messageBox.GetComponent<MessageBoxZalrotro>().UpdateMessage("Interupted! reward can't be doubled");
		}
	}

	public void doublerewardBtn()
	{
		   // Tries the first rewarded-video provider, then the second; if neither has an ad ready,
		   // the button does nothing.
		   if (IntegrationManager.Instance.hasUnityAds_RewardedVideo()) {
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo("DoubleReward",100);
				print ("rewarded available");
		}else if(IntegrationManager.Instance.isHeyzapAd_Rewarded_Available()){
			print ("heyzapp rewarded available");
			IntegrationManager.Instance.ShowHeyzApp_RewardsVideo("DoubleReward",100);
		}

	}

	public void Continue()
	{
		// Pays only the bonus and score, without the multiplier and without the cash or gold
		// reward.
		GameC.UpdateCash(PlayerPrefs.GetInt("LevelBonus"));
		GameC.UpdateScore(PlayerPrefs.GetInt("PlayerGameScore"));
		reset();
	}

	void reset()
	{
		// Broadcast is synchronous, so UpdateRecords handlers run while the result keys below
		// still exist.
		updateAchAndTasks();
		PlayerPrefs.DeleteKey("CashReward");
		PlayerPrefs.DeleteKey("GoldReward");
		PlayerPrefs.DeleteKey("LevelBonus");
		PlayerPrefs.DeleteKey("GameStatus");
		PlayerPrefs.DeleteKey("XpReward");
		PlayerPrefs.DeleteKey("PlayerGameScore");
		if(PlayerPrefs.GetString("Review").Equals("NotDone") && PlayerPrefs.GetInt("ReviewCount")>2)
		{
			GameObject obj = Instantiate(GameC.popup);
			obj.GetComponent<PopUp>().setPopUp("Do you like the game?","Please take a minute of your time to Review our game on the Google Playstore!","REVIEW","review");
			obj.gameObject.transform.SetParent (GameC.gameObject.transform,false);
			PlayerPrefs.SetInt("ReviewCount",0);
		}
		// The screen removes itself after payout, so each results screen can pay out only once.
		Destroy(gameObject);
		
	}

	void updateAchAndTasks()
	{
		GameC.gameObject.BroadcastMessage("UpdateRecords");
		
	}

}
