/*
 * Handles a lock whose kind comes from this object's name: Laptop, Passcode or LockPickUp.
 * Touching it freezes the player and faces them along this object. It also reports the lock type
 * to Game_Controller, hides OtherObjs and plays an animation. After 1.5 s the matching panel opens
 * and this object deactivates. OnEnable turns the collider and PlayerIndicator back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Lock_Changer : MonoBehaviour
{
	public GameObject Lock;
	public GameObject CodePanel;
	public GameObject Laptop;
	public GameObject MSG;
	public GameObject PlayerIndicator;
	bool R_Chk;
	public GameObject[] OtherObjs;

	 void Start ()
	{
		
	}

	void OnEnable ()
	{
		GetComponent<CapsuleCollider> ().enabled = true;
		PlayerIndicator.SetActive (true);
	}

	void Update ()
	{
		 
	}
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.name == "Player") {
			// A Passcode touched before the code is found only shows MSG for 5 s and returns with
			// the collider still on, so the player can come back.
			if (gameObject.name == "Passcode" && !Game_Controller.Instance.FoundCode_Chk && !R_Chk) {
				MSG.SetActive (true);
				StopCoroutine ("Stop_MSg");
				StartCoroutine ("Stop_MSg");
				return;
			}
			// Disabling the collider stops repeated contacts from restarting the sequence.
			GetComponent<CapsuleCollider> ().enabled = false; 
			collision.gameObject.transform.rotation = gameObject.transform.rotation;
			StartCoroutine (Open_locks ());
			Player_Controller.Instance.Move_Check = false;
			switch (gameObject.name) {
			case "Laptop":
				Game_Controller.Instance.Player_Lock_Rot ("L");
				break;
			case "Passcode":
				Game_Controller.Instance.Player_Lock_Rot ("P");
				break;
			case "LockPickUp":
				Game_Controller.Instance.Player_Lock_Rot ("LP");
				break;
			}
			for (int i = 0; i <= OtherObjs.Length - 1; i++) {
				OtherObjs [i].SetActive (false);
			}
			if (gameObject.name == "LockPickUp") {
				GameObject.Find ("Player").GetComponent<Animator> ().SetTrigger ("OpenDoor");
			} else {
				GameObject.Find ("Player").GetComponent<Animator> ().SetTrigger ("Laptop");
			}
		}
	}
		IEnumerator Stop_MSg(){
			yield return new WaitForSeconds (5f);
			MSG.SetActive (false);


		}
	IEnumerator Open_locks ()
	{
		yield return new WaitForSeconds (1.5f);
		if (gameObject.name == "LockPickUp") {
			Lock.SetActive (true);
		} else if (gameObject.name == "Passcode") {
			CodePanel.SetActive (true);
			CodePanel.GetComponent<CodePanel> ().enabled = true;
		} else if (gameObject.name == "Laptop") {
			Laptop.SetActive (true);
		}
		gameObject.SetActive (false);
	}
}
