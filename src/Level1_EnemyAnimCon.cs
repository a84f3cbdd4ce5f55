/*
 * Plays the level 1 intro with the guard named Enemy and the Captured_Player. Its public methods
 * each take an int they never use. They trigger guard and player animations, start or stop the
 * guard's hoMove path, open and close Door, and fade. StartGameplay then swaps the intro UI for
 * the gameplay objects and hides Parent. FixedUpdate turns the guard while LookAtPlayer or
 * LookAtReturnPoint is set.
 */
using UnityEngine;
public class Level1_EnemyAnimCon : MonoBehaviour
{ 
	Animator Anim;
	hoMove HM;
	bool LookAtPlayer;
	bool LookAtReturnPoint;
	GameObject Player;
	GameObject Enemy;
	GameObject ReturnPoint;
	public GameObject[] Gameplay;
	public GameObject[] UItoOff;
	public GameObject Door;
	public GameObject Fader;
	public GameObject Parent;
	public AudioClip[] Sounds;

	 void Start ()
	{
		Enemy = GameObject.Find ("Enemy");
		Anim = Enemy.GetComponent<Animator> ();
		HM = Enemy.GetComponent<hoMove> ();
		Player = GameObject.Find ("Captured_Player");
		ReturnPoint = GameObject.Find ("Return_Point");
	}
	 void FixedUpdate ()
	{
		if (LookAtPlayer) {
			Vector3 lookdir = Player.transform.position - Enemy.transform.position;
			// Flattening the direction keeps the guard upright instead of tilting toward a height
			// difference.
			lookdir.y = 0f; 
			Quaternion rotation = Quaternion.LookRotation (lookdir);
			// Time.deltaTime inside FixedUpdate is the fixed step; at 0.02 s this closes 5% of the
			// remaining angle each step.
			Enemy.transform.rotation = Quaternion.Lerp (Enemy.transform.rotation, rotation, 2.5f * Time.deltaTime);
		}
		if (LookAtReturnPoint) {
			Vector3 lookdir = ReturnPoint.transform.position - Enemy.transform.position;
			lookdir.y = 0f;
			Quaternion rotation = Quaternion.LookRotation (lookdir);
			Enemy.transform.rotation = Quaternion.Lerp (Enemy.transform.rotation, rotation, 7.5f * Time.deltaTime);
			// Moves forward at 1 unit per second while turning, so the guard curves toward the
			// return point.
			Enemy.transform.Translate (Vector3.forward * Time.deltaTime * 1f);
		}
	}
	public void PlaySound(int S){
		gameObject.GetComponent<AudioSource>().PlayOneShot(Sounds[S]);
	}
	public void Walkin (int n)
	{
		Anim.SetTrigger ("Walk");
		HM.StartMove ();
	}

	public void StopWalk (int n)
	{
		Anim.SetTrigger ("Idle");
		HM.Stop ();
		// hoMove is disabled so it no longer drives the guard while FixedUpdate rotates it.
		HM.enabled = false;
		LookAtPlayer = true;

	}

	public void Kick (int n)
	{
		Anim.SetTrigger ("Kick");
		Player.GetComponent<Animator> ().SetTrigger ("Kick_Hit");
		LookAtPlayer = false;
	}

	public void MoveBack (int n)
	{
		Anim.SetTrigger ("Walk");
		LookAtReturnPoint = true;
	}

	public void StopMove (int n)
	{
		Anim.SetTrigger ("Idle");
		LookAtReturnPoint = false;
	}

	public void PlayerStand (int n)
	{
		Player.GetComponent<Animator> ().SetTrigger ("Stand");
	}

	public void OpenDoor (int n)
	{
		Door.GetComponent<Animator> ().SetTrigger ("OpenDoor");
	}

	public void CloseDoor (int n)
	{
		Door.GetComponent<Animator> ().SetTrigger ("CloseDoor");
	}

	public void Fade (int n)
	{
		Fader.gameObject.GetComponent<gameplay_Fade> ().FadeIn ();
	}
	public void StartGameplay ()
	{
		foreach (GameObject g in UItoOff) {
			g.SetActive (false);
		}
		foreach (GameObject g in Gameplay) {
			g.SetActive (true);
		}
		Parent.SetActive (false);
	}
}
