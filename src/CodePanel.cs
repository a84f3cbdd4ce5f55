/*
 * Runs a four-digit keypad panel that opens a pass door. Enabling the panel resets it to three
 * tries. The digit, back and enter buttons edit the on-screen entry, and enter compares it with
 * Game_Controller's PassCode after half a second. A match, a 500-coin payment or the video path
 * all lead to Access_Granted, which opens the door and hides the panel; a third miss ends the
 * level instead. The private Access flag also works as an input lock: while it is true, key
 * presses are ignored until Retry clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CodePanel : MonoBehaviour {
	public Text Screen_Txt;
	public Text Chance_Txt;
	public Text Enter_Txt;
	public Text Msg;
	public GameObject[] OtherObjs;
	public GameObject[] P_imgs;
	public GameObject[] ContinueBtns;
	[HideInInspector]
	public GameObject Player;
	// Pass_Code -> code is False.
	public bool False_Code;
	//Access
	private bool Access;

	// no of tries left
	private int N;

	// audio source
	private AudioSource Audio;
	// panel Sounds
	public AudioClip[] Panel_Sounds;

	void Start () {
	}

	public void WatchVideo() {
		StartCoroutine (Access_Granted ());
	}

	public void EnoughCash() {
		// Coins are stored in PlayerPrefs under "total_cash"; 500 is deducted before the unlock starts,
		// and a balance below 500 only shows a message.
		if (PlayerPrefs.GetInt ("total_cash") >= 500) {
			PlayerPrefs.SetInt ("total_cash", PlayerPrefs.GetInt ("total_cash") - 500);
			StartCoroutine (Access_Granted ());
		} else {
			Msg.text = "NOT ENOUGH COINS!";
		}
	}

	void OnEnable () {

		Open_Panel ();

		Player = GameObject.Find ("Player");

		// Every enable hides all OtherObjs and P_imgs; Access_Granted later shows OtherObjs[0]
		// again.
		for (int i = 0; i <= OtherObjs.Length - 1; i++) {
			OtherObjs [i].SetActive (false);
		}
		for (int i = 0; i <= P_imgs.Length - 1; i++) {
			P_imgs [i].SetActive (false);
		}
	}

	void Update () {
	}
	/// <summary>
	/// reset the try count to 3, and other in panel
	/// </summary>
	public void Open_Panel() {
		N = 3;
		Chance_Txt.text = "TRY : " + N.ToString();
		Screen_Txt.text = string.Empty;
		Screen_Txt.color = new Color (1f, 0f, 0f);
		Enter_Txt.color = new Color (1f, 0f, 0f);
		Screen_Txt.fontSize = 63;
		// Audio is only assigned here, and Play_Sounds depends on it, so the panel must be opened
		// before any sound plays.
		Audio = gameObject.GetComponent<AudioSource> ();
		Access = false;
	}
	/// <summary>
	/// when a number btn press by user, check and perform action accordingly
	/// </summary>
	/// <param name="S">S.</param>
	public void Btn_Press(string S){
		// Input is capped at four characters; reaching the fourth turns the enter label green.
		if (Screen_Txt.text.ToString ().Length < 4&&!Access) {
			Screen_Txt.text = Screen_Txt.text + S;
			Play_Sounds (0);
			if (Screen_Txt.text.ToString ().Length == 4) {
				// change the color of enter text if 4 input done
				Enter_Txt.color = new Color (0f, 1f, 0f);
				Play_Sounds (1);
			}
		}
	}
	/// <summary>
	/// on back btn press action
	/// </summary>
	public void Back_Pressed() {
		string Txt = Screen_Txt.text.ToString ();
		// Removing a character drops the entry below four, so the enter label goes back to red.
		if (Txt.Length > 0&&(!Access)) {
			Txt = Txt.Substring (0, Txt.Length - 1);
			Screen_Txt.text = Txt;
			Enter_Txt.color = new Color (1f, 0f, 0f);
			Play_Sounds (0);
		}
	}
	/// <summary>
	/// enter btn press action
	/// </summary>
	public void Enter_Pressed() {
		// Enter does not require four digits: whatever is on screen is compared, and any mismatch
		// costs a try. Input stays locked until the check has run.
		if (!Access) {
			Access = true;
			StartCoroutine (Access_Chk ());
			Play_Sounds (2);
		}
	}
	/// <summary>
	/// coroutine to check the condition correcinness and perform action accordingly
	/// </summary>
	/// <returns>The chk.</returns>
	IEnumerator Access_Chk() {
		yield return new WaitForSeconds(0.5f);
		// This is a text comparison, so the entry must equal PassCode's string form exactly.
		if (Screen_Txt.text == Game_Controller.Instance.PassCode.ToString ()) {
			Access = true;
		} else {
			Access = false;
		}
		if (Access) {
			Screen_Txt.text = "Access Granted";
			Screen_Txt.color = new Color (0f, 1f, 0f);
			Play_Sounds (3);
			StartCoroutine (Access_Granted ());
		} else {
			N--;
			Chance_Txt.text = "TRY : " + N.ToString ();
			if (N > 0) {
				Screen_Txt.text = "Access Denied";
				StartCoroutine (Retry ());
				Play_Sounds (4);
			} else {
				Screen_Txt.text = "INTRUDER ALERT";
				StartCoroutine (Intruder_Alert ());
				Play_Sounds (5);
			}
			// Locks input while the message shows; Retry unlocks after one second, while the
			// intruder path leaves it locked until the panel is re-enabled and reset.
			Access = true;
		}

		// Messages use a smaller font; Retry and Open_Panel restore size 63.
		Screen_Txt.fontSize = 55;
	}
	/// <summary>
	/// retry coroutine
	/// </summary>
	/// <returns>The retry.</returns>
	IEnumerator Retry() {
		// Example: a wrong first entry leaves N at 2 and shows the message for 1 s, then this
		// clears the screen and unlocks the keys for the next attempt.
		yield return new WaitForSeconds(1f);
		Access = false;
		Enter_Txt.color = new Color (1f, 0f, 0f);
		Screen_Txt.fontSize = 63;
		Screen_Txt.text = string.Empty;
		StopCoroutine ("Retry");
	}
	/// <summary>
	/// passcode entered correctly
	/// </summary>
	/// <returns>The granted.</returns>
	IEnumerator Access_Granted() {
		// The one-second delay lets the granted message and sound play before the door opens and
		// the panel hides itself.
		yield return new WaitForSeconds(1f);
		OtherObjs [0].SetActive (true);
		if (PlayerPrefs.GetInt("Tutorial_Shown") != 1)
            Game_Controller.Instance.Call_Animation();
        Game_Controller.Instance.Open_PassDoor ();
		Game_Controller.Instance.Call_LockAgain ();
		gameObject.SetActive (false);
	}
	/// <summary>
	/// end the level when all tries are used up
	/// </summary>
	/// <returns>The alert.</returns>
	IEnumerator Intruder_Alert() {
		yield return new WaitForSeconds(1f);
		False_Code = true;
		Game_Controller.Instance.Level_GameOver ("TIME");
		gameObject.SetActive (false);
	}
	/// <summary>
	/// responsible for respective audio in for every action performed
	/// </summary>
	/// <param name="n">The index number</param>
	void Play_Sounds(int n) {
		// Index by use: 0 key press, 1 fourth digit, 2 enter, 3 granted, 4 denied, 5 intruder.
		if (Constants.isSoundOn ()) {
			Audio.PlayOneShot (Panel_Sounds [n]);
		}
	}
	/* custom function written for back btn to work */
	public void Back_Btn() {
		gameObject.SetActive (false);
	}
}
