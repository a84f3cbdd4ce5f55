/*
 * Starts laser disarming when the player enters this trigger. The player is turned to this
 * object's starting rotation and plays the laptop animation, and the gameplay panel is hidden.
 * After 1.5 s the hack screen opens with this object's grandparent as its Caller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Laser_Diffuse : MonoBehaviour
{
   public	GameObject Laser_HackScreen;
private Quaternion Startpos;
	void Start ()
	{
		Startpos = gameObject.transform.rotation;
	}
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider C){
		if (C.gameObject.name == "Player") {
			C.gameObject.transform.rotation = Startpos;
			GameObject.Find ("Player").GetComponent<Animator> ().SetTrigger ("Laptop");
			Game_Controller.Instance.Gameplay_Panel.SetActive (false);
			StartCoroutine (Call_LaserHScreen ());
		}
	}
	IEnumerator Call_LaserHScreen(){
		yield return new WaitForSeconds (1.5f);
		Laser_HackScreen.SetActive (true);
		Laser_HackScreen.GetComponent<Laser_Hack> ().Caller_Id (gameObject.transform.parent.transform.parent.gameObject);
	}
}
