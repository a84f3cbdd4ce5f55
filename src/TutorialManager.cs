/*
 * Two tutorial controllers keyed on PlayerPrefs. TutorialGame shows one named step at a time and
 * marks its tutorial done at End. TutorialManager chooses steps by index from the stored
 * ZalrotroTutorialLevelPlayed count. At level 3 it offers a cash-and-gold gift, at levels 4 and 5
 * it opens store or main menu steps, and after that it marks itself done.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialGame: MonoBehaviour
{
	public GameObject[] Objects;
	public GameObject[] Steps;

	void Start ()
	{
		if (!PlayerPrefs.HasKey ("Tutorial")) {
			PlayerPrefs.SetString ("Tutorial", "NotDone");
		}

		if (!PlayerPrefs.GetString ("Tutorial").Equals ("Done")) {
			OpenStep ("step_1");
		} else {
			// A finished tutorial disables its whole object for the rest of the scene.
			this.gameObject.SetActive (false);
		}
	}

	public void OpenStep (string name)
	{
		if (name.Equals ("End")) {
			PlayerPrefs.SetString ("Tutorial", "Done");
		}

		foreach (GameObject step in Steps) {
			if (step.name.Equals (name)) {
				step.SetActive (true);
			} else {
				step.SetActive (false);
			}
		}
	}

	public void setTutorial (string step, string obj)
	{
		foreach (GameObject _step in Steps) {
			if (_step.name.Equals (step)) {
				_step.SetActive (true);

				foreach (GameObject _obj in Objects) {
					if (_obj.name.Equals (obj)) {
						// Moves the named object under the active step, keeping its local
						// position, so the object shows with that step.
						_obj.gameObject.transform.SetParent (_step.transform, false);
					}
				}
			} else {
				_step.SetActive (false);
			}
		}
	}
}


public class TutorialManager : MonoBehaviour
{
	public int lastPlayedLevel;

	public int CurrentStepIndex;

	public GameObject GiftPack;

	public Text TitleTXT;
	public Text MsgTXT;
	public Text CashTXT;
	public Text GoldTXT;

	public GameObject[] Steps;

	private string message = string.Empty;

	private GameController gc;

	public ParticleSystem Effect;

	private int cash_rew;
	private int gold_rew;

	void Start ()
	{
		// Only the first run writes the initial keys and opens the starting step; later runs open
		// no step here.
		if (!PlayerPrefs.HasKey ("ZalrotroTutorial")) {

			PlayerPrefs.SetString ("ZalrotroTutorial", "NotDone");
			PlayerPrefs.SetInt ("ZalrotroTutorialStep", 0);
			PlayerPrefs.SetInt ("ZalrotroTutorialLevelPlayed",1);

			OpenTutorialStep (CurrentStepIndex);
		}

		if(gc == null)
		{

			gc = FindObjectOfType(typeof(GameController)) as GameController;
		}

		// The level count is read once, so CheckStatus sees the value saved before this Start and
		// not later changes.
		lastPlayedLevel = PlayerPrefs.GetInt ("ZalrotroTutorialLevelPlayed");

		
	}

	public  void CheckStatus()
	{

		print ("LAst Status: " + lastPlayedLevel);

		if(PlayerPrefs.GetString("ZalrotroTutorial") == "Done")
			return ;

		// Level 3 returns early, which keeps the effect playing and skips the Stop below.
		if(lastPlayedLevel == 3)
		{
			OpenGift ("Great Gift", "You have the lovely gift of cash and gold", 250, 5);
			Effect.Play(true);
			return;
		}
        else if (lastPlayedLevel == 4)
        {
            CurrentStepIndex = 8;

            gc.OpenMenu("PlayerStore");
            OpenTutorialStep(CurrentStepIndex);
        }
        else if (lastPlayedLevel == 5)
        {

            CurrentStepIndex = 12;

            gc.OpenMenu("MainMenu");
            OpenTutorialStep(CurrentStepIndex);
        }
        else if (lastPlayedLevel > 5)
        {

            PlayerPrefs.SetString("ZalrotroTutorial", "Done");
        }


	    Effect.Stop (true);

	}

	public  void OpenTutorialStep( int index)
	{


		for (int i = 0; i < Steps.Length; i++) {

			if(i == index)
			{
				Steps[i].SetActive(true);
			}
			else
			{
				Steps[i].SetActive(false);
			}

		}

	}
	
	public void AcceptGift ()
	{
		// Rewards are cleared after granting, so a second AcceptGift grants nothing but still
		// reopens step 2 in PlayerStore.
		if (cash_rew > 0) {
			gc.UpdateCash (cash_rew);
		}

		if (gold_rew > 0) {
			gc.UpdateGold (gold_rew);
		}

		cash_rew = 0;
		gold_rew = 0;

		GiftPack.SetActive (false);

		CurrentStepIndex = 2;
		gc.OpenMenu ("PlayerStore");

		OpenTutorialStep (CurrentStepIndex);

	}

	private IEnumerator TypeMessage (string msg)
	{
		message = string.Empty;
		MsgTXT.text = string.Empty;

		message = msg;

		foreach (char ch in message) {
			// At 0.01 seconds per character, a 40-character message takes about 0.4 seconds, and
			// the gift sound restarts with each character.
			yield return new WaitForSeconds (0.01f);

			MsgTXT.text += ch;

			if (GiftPack.gameObject.GetComponent<AudioSource> () != null) {
				GiftPack.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
	}

	private  void OpenGift(string title, string msg, int cash = 0, int gold = 0)
	{

		cash_rew = cash;
		gold_rew = gold;

		TitleTXT.text = title;

		CashTXT.text = cash_rew.ToString ();
		GoldTXT.text = gold_rew.ToString ();

		// Stopping earlier coroutines keeps a previous message from typing into MsgTXT alongside
		// this one.
		this.StopAllCoroutines ();

		StartCoroutine (TypeMessage (msg));
		
		GiftPack.SetActive (true);

	}

	void Update ()
	{
	

	}
}
