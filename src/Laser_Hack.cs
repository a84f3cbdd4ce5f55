/*
 * Runs the timed wire-cutting puzzle that disarms a laser. An above light steps through the five
 * wires every 0.65 s, and a bottom light jumps to a random wire every 2 s; both skip wires that
 * are already cut. Wire_Cut counts a cut as right only when both lights sit on that wire. Success
 * or failure flashes all lights three times, then either deactivates Caller or ends the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Laser_Hack : MonoBehaviour
{
	public GameObject Caller;
	public GameObject[] Normal_Wire;
	public GameObject[] Cut_Wire;
	public GameObject[] Above_Light;
	public GameObject[] Bottom_Light;
	public GameObject[] ContinueBtns;
	/// <summary>
	/// True for each cut wire, whether the cut was right or wrong; indices 0 to 4 match the wire
	/// and light arrays.
	/// </summary>
	bool[] Wire_Chk = new bool[5];
	/// <summary>
	/// Two wrong cuts are forgiven; a wrong cut made when this is 0 fails the hack.
	/// </summary>
	int Chance_int = 2;
	int AL_Num;
	int Old_AL_Num;
	int BL_Num;
	/// <summary>
	/// Counts both right and forgiven cuts, but only a right cut that brings it to 5 ends the
	/// puzzle; for example, two wrong cuts followed by three right ones.
	/// </summary>
	int WireCount;
	/// <summary>
	/// Flash counter: values 0 and 1 repeat the flash, so each result flashes three times.
	/// </summary>
	int Lights_Shown;
	bool ACheck;
	bool BChek;
	float AL_val;
	float BL_val;
	public Text Chance;
	public Text Warning;
	public Text Msg;
	public AudioClip[] Sounds;
	int BL_NumOld;
	void Start ()
	{
		WireCount = 0;
		BL_Num = 0;
		ACheck = true;
		BChek = true;
		AL_val = 0.65f;
		BL_val = 2f;
		StartCoroutine (Above_LightController ());
		StartCoroutine (Bottom_LightController ());
		// Enemies are halted as soon as the hack screen starts.
		Game_Controller.Instance.Stop_EnemiesOnLock ();
	}
	public	void Caller_Id(GameObject CID){
		Caller = CID; 
	}
	void Update ()
	{
		
	}
	IEnumerator Above_LightController ()
	{
	
		yield return new WaitForSeconds (AL_val);
		if (AL_Num < 4) {
			AL_Num++;
			AboveWire_hasbeen_Cut (AL_Num);
			if (AL_Num == 0) {
				Above_Light [4].SetActive (false);
			} else {
				Above_Light [AL_Num - 1].SetActive (false);
			}
		} else {
			Above_Light [AL_Num].SetActive (false);
			AL_Num = 0;
			AboveWire_hasbeen_Cut (AL_Num);
		}
		StartCoroutine (Above_LightController ());
	}

	/// <summary>
	/// Skips cut wires. If wire Num is cut, the previous light is cleared and the index advances,
	/// wrapping from 4 to 0, until an uncut wire is found and lit.
	/// </summary>
	void AboveWire_hasbeen_Cut (int Num)
	{
	
		if (Wire_Chk [Num]) {
			if (AL_Num == 0) {
				if (Above_Light [4].activeInHierarchy) {
					Above_Light [4].SetActive (false);
				}
			} else {
				Above_Light [AL_Num - 1].SetActive (false);
			}
			if (Num < 4) {
				AL_Num ++;
			} else {
				AL_Num = 0;
			}
			AboveWire_hasbeen_Cut (AL_Num);
		} else {
			Above_Light [Num].SetActive (true);
		}
	}

	/// <summary>
	/// Draws random indices until one lands on an uncut wire. It lights that wire, keeps it in
	/// BL_NumOld so it can be switched off later, and restarts the 2 s timer.
	/// </summary>
	void BottomWire_hasbeen_Cut (int Num)
	{
		if (Wire_Chk [Num]) {
			BL_Num = Random.Range (0, 5);
			BottomWire_hasbeen_Cut (BL_Num);
		} else {
			BL_NumOld = BL_Num;
			Bottom_Light [BL_Num].SetActive (true);
			StartCoroutine (Bottom_LightController ());
		}
	}

	IEnumerator Bottom_LightController ()
	{
		BChek = true;
		yield return new WaitForSeconds (BL_val);
		Bottom_Light [BL_NumOld].SetActive (false);
		BL_Num = Random.Range (0, 5);
		BottomWire_hasbeen_Cut (BL_Num);
	}
	public void Wire_Cut (int Num)
	{
		Normal_Wire [Num].SetActive (false);
		Cut_Wire [Num].SetActive (true);
		// Clears the above and bottom lights at the bottom light's index.
		Above_Light [BL_Num].SetActive(false);
		Bottom_Light [BL_Num].SetActive(false);
		Wire_Chk [Num]  = true;
		// A right cut, for example: above light on 2, bottom light on 2, then Wire_Cut(2).
		if (Num == BL_Num && Num == AL_Num ) {
			WireCount++;
			if (WireCount == 5) {
				StopAllCoroutines ();
				StartCoroutine (Wire_CutDone ());
			}
		} else {
				if (Chance_int > 0) {
					WireCount++;
					Chance_int--;
					Chance.text = Chance_int.ToString ();
					Warning.text = "You cut the wrong wire,Next Mistake can be Fatal.";
					if (WireCount == 5) { StopAllCoroutines (); StartCoroutine (Wire_CutDone ()); }
				} else {
					StopAllCoroutines ();
					StartCoroutine (Wire_CutFailed ());
				}
			}
		// Sounds[0] plays on every cut, Sounds[1] on success and Sounds[2] on failure.
		Play_Sound(Sounds[0]);
	}

	IEnumerator Wire_CutFailed ()
	{
		yield return new WaitForSeconds (1);
		foreach (GameObject AL in Above_Light) {
			AL.GetComponent<Image> ().color = new Color (1, 0, 0);
			AL.SetActive (true);
		}
		foreach (GameObject BL in Bottom_Light) {
			BL.GetComponent<Image> ().color = new Color (1, 0, 0);
			BL.SetActive (true);
		}
		Play_Sound(Sounds[2]);
		yield return new WaitForSeconds (1);
		foreach (GameObject AL in Above_Light) {
			AL.SetActive (false);
		}
		foreach (GameObject BL in Bottom_Light) {
			BL.SetActive (false);
		}
		if(Lights_Shown <= 1){
			Lights_Shown++;
			StartCoroutine(Wire_CutFailed());
		}
		else{
			gameObject.SetActive(false);
			Game_Controller.Instance.Level_GameOver("FAILEDTOHACK");
		}
	 
	}

	IEnumerator Wire_CutDone ()
	{
		yield return new WaitForSeconds (1);
		foreach (GameObject AL in Above_Light) {
			AL.SetActive (true);
		}
		foreach (GameObject BL in Bottom_Light) {
			BL.SetActive (true);
		}
		Play_Sound(Sounds[1]);
		yield return new WaitForSeconds (1);
		foreach (GameObject AL in Above_Light) {
			AL.SetActive (false);
		}
		foreach (GameObject BL in Bottom_Light) {
			BL.SetActive (false);
		}
		if(Lights_Shown <= 1){
			Lights_Shown++;
			StartCoroutine(Wire_CutDone());
		}
		else
		{
			Laser_Hacked ();
		}
	 
	}

	/// <summary>
	/// Caller is the laser group that Laser_Diffuse passed in, so hiding it removes the beams.
	/// </summary>
	void Laser_Hacked(){
		Caller.SetActive (false);
		Game_Controller.Instance.Continue_Panel.SetActive(true);
		gameObject.SetActive(false);
	}

	public void WatchVideo ()
	{
		// Skips straight to the success flash without checking any ad result here.
		StopAllCoroutines ();
		StartCoroutine (Wire_CutDone ());
	}
	public	void EnoughCash ()
	{
		// Spending 500 coins skips to success; for example, 650 leaves 150. With fewer than 500
		// coins only the message changes.
		if (PlayerPrefs.GetInt ("total_cash") >= 500) {
			PlayerPrefs.SetInt ("total_cash", PlayerPrefs.GetInt ("total_cash") - 500);
			StopAllCoroutines ();
			StartCoroutine (Wire_CutDone ());
		} else {
			Msg.text = "NOT ENOUGH COINS!";
		}
	}
	public void Play_Sound(AudioClip S){
		if (Constants.isSoundOn ()) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (S);
		}
	}
}
