/*
 * Runs a five-column number-stopping hack puzzle. Each column gets a random run of five
 * consecutive numbers and a target taken from that run. A coroutine then rotates the run one slot
 * per tick, at intervals from 0.5 s for column 1 down to 0.3 s for column 5. Pressing a column's
 * button freezes it, and it succeeds only if the target sits in the middle slot; a miss leaves it
 * frozen until the next press restarts it. Five successes, or the coin and video shortcuts, call
 * Got_Access, which hacks the moving cameras, shows the laptop message and disables the puzzle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ComputerHack : MonoBehaviour {
	public Text[] T1;
	public Text[] T2;
	public Text[] T3;
	public Text[] T4;
	public Text[] T5;

	public Text T1_C;
	public Text T2_C;
	public Text T3_C;
	public Text T4_C;
	public Text T5_C;

	public Text Msg;

	public Text Btn1_T;
	public Text Btn2_T;
	public Text Btn3_T;
	public Text Btn4_T;
	public Text Btn5_T;

	/// <summary>
	/// Per column: _S is the first number shown, _E is one past the last (S+5), and T1_ through T5_
	/// hold each column's target.
	/// </summary>
	int T1_S;
	int T1_E;

	int T2_S;
	int T2_E;

	int T3_S;
	int T3_E;

	int T4_S;
	int T4_E;

	int T5_S;
	int T5_E;

	int T1_;
	int T2_;
	int T3_;
	int T4_;
	int T5_;

	/// <summary>
	/// Count of hacked columns, from 0 to 5; a hacked button becomes non-interactable, so each
	/// column adds at most once.
	/// </summary>
	int Access;

	/// <summary>
	/// True while a column is frozen; the scroll loop checks it on each tick and ends without
	/// scheduling another.
	/// </summary>
	bool Chk_B1;
	bool Chk_B2;
	bool Chk_B3;
	bool Chk_B4;
	bool Chk_B5;

	public Button[] Btn;
	public GameObject[] ContinueBtns;
	public GameObject G;
	public GameObject O;
	public GameObject Tip;
	public GameObject Laptop_MSg;
	public AudioClip [] Sounds;

	// Use this for initialization
	void Start () {
		T1_Range ();
		T2_Range ();
		T3_Range ();
		T4_Range ();
		T5_Range ();

		// The tip shows only the first time on this device, tracked in PlayerPrefs.
		if (PlayerPrefs.GetInt("FirstTime_Hack",0) == 0) {
			Tip.SetActive (true);
			PlayerPrefs.SetInt ("FirstTime_Hack", 1);
		}
	}

	/// <summary>
	/// Skips straight to success at no cost; the coin path below first charges 500 from PlayerPrefs
	/// "total_cash".
	/// </summary>
	public void WatchVideo() {
		Got_Access();
	}

	public void EnoughCash() {
		if (PlayerPrefs.GetInt ("total_cash") >= 500) {
			PlayerPrefs.SetInt ("total_cash", PlayerPrefs.GetInt ("total_cash") - 500);
			Got_Access ();
		} else {
			Msg.text = "NOT ENOUGH COINS!";
		}
	}

	// Update is called once per frame
	void Update () {
	}

	void T1_Range () {
		// Random.Range with ints excludes the max, so S is 0 to 999 and the target is one of S to
		// S+4.
		T1_S = Random.Range (0, 1000);
		T1_E = T1_S + 5;
		T1_ = Random.Range (T1_S, T1_E);
		T1_C.text = T1_.ToString ();
		// Slots 0 to 4 show S to S+4 in order; each column array needs at least five entries.
		for (int i = 0; i <= 4; i++) {
			T1 [i].text = (T1_S + i).ToString ();
		}
		StartCoroutine ("T1_Count");
	}

	void T2_Range () {
		T2_S = Random.Range (0, 1000);
		T2_E = T2_S + 5;
		T2_ = Random.Range (T2_S, T2_E);
		T2_C.text = T2_.ToString ();
		for (int i = 0; i <= 4; i++) {
			T2 [i].text = (T2_S + i).ToString ();
		}
		StartCoroutine ("T2_Count");
	}

	void T3_Range () {
		T3_S = Random.Range (0, 1000);
		T3_E = T3_S + 5;
		T3_ = Random.Range (T3_S, T3_E);
		T3_C.text = T3_.ToString ();
		for (int i = 0; i <= 4; i++) {
			T3 [i].text = (T3_S + i).ToString ();
		}
		StartCoroutine ("T3_Count");
	}

	void T4_Range () {
		T4_S = Random.Range (0, 1000);
		T4_E = T4_S + 5;
		T4_ = Random.Range (T4_S, T4_E);
		T4_C.text = T4_.ToString ();
		for (int i = 0; i <= 4; i++) {
			T4 [i].text = (T4_S + i).ToString ();
		}
		StartCoroutine ("T4_Count");
	}
	void T5_Range () {
		T5_S = Random.Range (0, 1000);
		T5_E = T5_S + 5;
		T5_ = Random.Range (T5_S, T5_E);
		T5_C.text = T5_.ToString ();
		for (int i = 0; i <= 4; i++) {
			T5 [i].text = (T5_S + i).ToString ();
		}
		StartCoroutine ("T5_Count");
	}
	IEnumerator T1_Count() {
		yield return new WaitForSeconds (0.5f);
		if (!Chk_B1) {
			// Rotates up by one: each slot takes the next slot's text and the old top wraps to the
			// bottom. Example: with S=200 and target 203, slot 2 starts at 202; one tick gives
			// 201, 202, 203, 204, 200, which puts 203 in the middle.
			string L_T = T1 [0].text;
			for (int i = 0; i <= 4; i++) {
				if (i != 4)
					T1 [i].text = T1 [i + 1].text;
				else
					T1 [i].text = L_T;
			}
			// Each pass schedules the next tick itself, so the column keeps scrolling until Chk_B1
			// is set.
			StartCoroutine ("T1_Count");
		}
	}
	IEnumerator T2_Count() {
		yield return new WaitForSeconds (0.45f);
		if (!Chk_B2) {
			string L_T = T2 [0].text;
			for (int i = 0; i <= 4; i++) {
				if (i != 4)
					T2 [i].text = T2 [i + 1].text;
				else
					T2 [i].text = L_T;
			}
			StartCoroutine ("T2_Count");
		}
	}
	IEnumerator T3_Count() {
		yield return new WaitForSeconds (0.4f);
		if (!Chk_B3) {
			string L_T = T3 [0].text;
			for (int i = 0; i <= 4; i++) {
				if (i != 4)
					T3 [i].text = T3 [i + 1].text;
				else
					T3 [i].text = L_T;
			}
			StartCoroutine ("T3_Count");
		}
	}
	IEnumerator T4_Count() {
		yield return new WaitForSeconds (0.35f);
		if (!Chk_B4) {
			string L_T = T4 [0].text;
			for (int i = 0; i <= 4; i++) {
				if (i != 4)
					T4 [i].text = T4 [i + 1].text;
				else
					T4 [i].text = L_T;
			}
			StartCoroutine ("T4_Count");
		}
	}
	IEnumerator T5_Count() {
		yield return new WaitForSeconds (0.3f);
		if (!Chk_B5) {
			string L_T = T5 [0].text;
			for (int i = 0; i <= 4; i++) {
				if (i != 4)
					T5 [i].text = T5 [i + 1].text;
				else
					T5 [i].text = L_T;
			}
			StartCoroutine ("T5_Count");
		}
	}

	public void Btn1_Click() {
		if (!Chk_B1) {
			Chk_B1 = true;
			StopCoroutine ("T1_Count");
			// Only the middle slot, index 2, counts as the stop line.
			if (T1_.ToString () == T1 [2].text) {
				Btn [0].image.color = new Color (0f, 1f, 0f);
				Btn [0].interactable = false;
				T1 [2].color = new Color(0f,1f,0f);
				Btn1_T.color = new Color (0f, 1f, 0f);
				Btn1_T.text = "HACKED";
				Access = Access + 1;
				Right_Sound ();
				if (Access == 5) {
					Got_Access ();
				}
			} else {
				// On a miss the label invites a restart, and the column stays frozen until the
				// next click.
				Btn1_T.text = "START";
				Wrong_Sound ();
			}
		} else {
			// The click after a miss clears the flag and starts a fresh scroll loop.
			Btn1_T.text = "STOP";
			Chk_B1 = false;
			StartCoroutine ("T1_Count");
		}
		Btn_ClickSound ();
	}

	public void Btn2_Click() {
		if (!Chk_B2) {
			Chk_B2 = true;
			StopCoroutine ("T2_Count");
			if (T2_.ToString () == T2 [2].text) {
				Btn [1].image.color = new Color (0f, 1f, 0f);
				Btn [1].interactable = false;
				T2 [2].color = new Color(0f,1f,0f);
				Btn2_T.color = new Color (0f, 1f, 0f);
				Btn2_T.text = "HACKED";
				Access = Access + 1;
				Right_Sound ();
				if (Access == 5) {
					Got_Access ();
				}
			} else {
				Btn2_T.text = "START";
				Wrong_Sound ();
			}
		} else {
			Btn2_T.text = "STOP";
			Chk_B2 = false;
			StartCoroutine ("T2_Count");
		}
		Btn_ClickSound ();
	}

	public void Btn3_Click() {
		if (!Chk_B3) {
			Chk_B3 = true;
			StopCoroutine ("T3_Count");
			if (T3_.ToString () == T3 [2].text) {
				Btn [2].image.color = new Color (0f, 1f, 0f);
				Btn [2].interactable = false;
				T3 [2].color = new Color(0f,1f,0f);
				Btn3_T.color = new Color (0f, 1f, 0f);
				Btn3_T.text = "HACKED";
				Access = Access + 1;
				Right_Sound ();
				if (Access == 5) {
					Got_Access ();
				}
			} else {
				Btn3_T.text = "START";
				Wrong_Sound ();
			}
		} else {
			Btn3_T.text = "STOP";
			Chk_B3 = false;
			StartCoroutine ("T3_Count");
		}
		Btn_ClickSound ();
	}

	public void Btn4_Click() {
		if (!Chk_B4) {
			Chk_B4 = true;
			StopCoroutine ("T4_Count");
			if (T4_.ToString () == T4 [2].text) {
				Btn [3].image.color = new Color (0f, 1f, 0f);
				Btn [3].interactable = false;
				T4 [2].color = new Color(0f,1f,0f);
				Btn4_T.color = new Color (0f, 1f, 0f);
				Btn4_T.text = "HACKED";
				Access = Access + 1;
				Right_Sound ();
				if (Access == 5) {
					Got_Access ();
				}
			} else {
				Btn4_T.text = "START";
				Wrong_Sound ();
			}
		} else {
			Btn4_T.text = "STOP";
			Chk_B4 = false;
			StartCoroutine ("T4_Count");
		}
		Btn_ClickSound ();
	}

	public void Btn5_Click() {
		if (!Chk_B5) {
			Chk_B5 = true;
			StopCoroutine ("T5_Count");
			if (T5_.ToString () == T5 [2].text) {
				Btn [4].image.color = new Color (0f, 1f, 0f);
				Btn [4].interactable = false;
				T5 [2].color = new Color(0f,1f,0f);
				Btn5_T.color = new Color (0f, 1f, 0f);
				Btn5_T.text = "HACKED";
				Access = Access + 1;
				Right_Sound ();
				if (Access == 5) {
					Got_Access ();
				}
			} else {
				Btn5_T.text = "START";
				Wrong_Sound ();
			}
		} else {
			Btn5_T.text = "STOP";
			Chk_B5 = false;
			StartCoroutine ("T5_Count");
		}
		Btn_ClickSound ();
	}

	public void Got_Access() {
		G.SetActive (true);
		O.SetActive (true);
		// Only objects tagged Cam and named exactly Move are hacked, and each must carry a
		// CCTV_CAM component.
		GameObject[] Cams = GameObject.FindGameObjectsWithTag ("Cam");
		foreach (GameObject Cam in Cams)
		{
			if (Cam.name == "Move") {
				Cam.gameObject.GetComponent<CCTV_CAM> ().Hack_Cam ();
			}
		}
		Laptop_MSg.SetActive (true);
		Game_Controller.Instance.Call_LockAgain ();
		// Disabling the object also stops any scroll coroutines still running on it.
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Sound indices: 0 is the click on every button press, 1 a miss, 2 a hit.
	/// </summary>
	void Btn_ClickSound () {
		if (Constants.isSoundOn ()) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (Sounds [0]);
		}
	}

	void Wrong_Sound() {
		if (Constants.isSoundOn ()) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (Sounds [1]);
		}
	}

	void Right_Sound() {
		if (Constants.isSoundOn ()) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (Sounds [2]);
		}
	}
}
