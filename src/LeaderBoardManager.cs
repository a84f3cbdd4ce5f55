/*
 * Ties UI to the game services manager. When hasServices is true, it shows the connected player's
 * name and avatar, reports failed connections with their code, and opens leaderboard or
 * achievement screens. When not connected, it calls Connect instead. Every action that is gated on
 * connection checks the connection state each time it runs.
 */
using UnityEngine;
using SA.Common.Pattern;
using UnityEngine.UI;


public class LeaderBoardManager : MonoBehaviour {
	public bool isAvatarLoaded;
	public Texture2D defaultIcon;
	public Image PlayerIcon; 
	public Text PlayerName;
	public bool hasServices;
	private int hiScore = 100;
	public string LeaderBoard = "leaderboard_test";
	/// <summary>
	/// Events are subscribed only when hasServices is true, but OnDisable always unsubscribes.
	/// Removing a handler that was never added has no effect on a C# event.
	/// </summary>
	void OnEnable() {
		
		if (hasServices) {
			UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
			GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		}

	}

	void OnDisable() {
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
	}
	
	

	void ActionConnectionResultReceived (GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			Debug.Log("Connected!");
		} else {
			// Appends the failure code to whatever the name label already shows, so repeated
			// failures add several codes in a row.
			PlayerName.text  = PlayerName.text +" Code: "+result.code.ToString();
			Debug.Log("Cnnection failed with code: " + result.code.ToString());
		}
	}


	void OnPlayerConnected () {
			
		if(UM_GameServiceManager.Instance.Player != null) {
			PlayerName.text  = UM_GameServiceManager.Instance.Player.Name;
		}
	}
	
	void OnPlayerDisconnected () {
		PlayerName.text  = "Disconnected";
	}

	public void Share() {
		IntegrationManager.Instance.Share ();
	}

	void SubmitScore() {
		// PlayerPrefs.GetInt returns 0 when "player_score" has never been set, so this replaces
		// the initial 100 with 0 in that case.
		hiScore = PlayerPrefs.GetInt("player_score") ;
		UM_GameServiceManager.Instance.SubmitScore(LeaderBoard, hiScore);	

	}

	public void ProfileAction () {

		if (hasServices) {
			ShowLeaderBoardUI();
		}
	}

	public void ShowAchievementUI() {
		if (hasServices) {
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				UM_GameServiceManager.Instance.ShowAchievementsUI();	
			} else {
				UM_GameServiceManager.Instance.Connect();	
			}
		}
	}

	public void ResetAchievements() {
		if (hasServices) {
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				UM_GameServiceManager.Instance.ResetAchievements();		
			} else {
				UM_GameServiceManager.Instance.Connect();	
			}
		}
	}

	/// <summary>
	/// Unlike the screen-opening actions, this checks neither hasServices nor the connection state.
	/// Incremental achievements advance by incValue, and the others are unlocked outright.
	/// </summary>
	public void SubmitAchievement(string ACH_ID, bool isInceamentalACH, float incValue) {
		if (isInceamentalACH) {
			UM_GameServiceManager.Instance.IncrementAchievement(ACH_ID, incValue);		
		} else {
			UM_GameServiceManager.Instance.UnlockAchievement(ACH_ID);	
		}
	}
	
	/// <summary>
	/// When connected, the stored score is submitted just before the leaderboard opens. Otherwise
	/// only Connect is called, so the player has to press again once connected.
	/// </summary>
	public void ShowLeaderBoardUI() {
		if (hasServices) {
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				
				SubmitScore();
				UM_GameServiceManager.Instance.ShowLeaderBoardUI(LeaderBoard);	


			} else {
				UM_GameServiceManager.Instance.Connect();	
			}
		}
		
	}


	void OnScoreSubmitted(GK_LeaderboardResult result) {
		if(result.IsSucceeded) {
			GK_Score score = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
			IOSNativePopUpManager.showMessage("Leaderboard " + score.LongScore, "Score: " + score.LongScore + "\nRank:" + score.Rank);
		}
	}



	void OnAuthFinished(SA.Common.Models.Result res) {
		if(res.IsSucceeded) {
			IOSNativePopUpManager.showMessage("Player Authed ", "ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);
			GameCenterManager.LoadLeaderboardInfo(LeaderBoard);
		} else {
			IOSNativePopUpManager.showMessage("Game Center ", "Player authentication failed");
		}
	}

	void Start () {
		
	}
	void Update () {
		if(hasServices){
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				// Once the small photo exists, a new Sprite is built from it on every frame while
				// connected.
				if(UM_GameServiceManager.Instance.Player.SmallPhoto != null) {
					Texture2D texture = UM_GameServiceManager.Instance.Player.SmallPhoto;
					PlayerIcon.overrideSprite = Sprite.Create(texture, new Rect(0,0, texture.width,  texture.height), new Vector2(.5f, .5f), 100);
				} else if(!isAvatarLoaded) {
					isAvatarLoaded = true;
					UM_GameServiceManager.Instance.Player.LoadSmallPhoto();
				}
			}
		}
	}
}
