/*
 * Drives a guard dog that patrols or idles, chases the player once within 6 units, bites on a loop
 * when within 1.325 units, and reacts to hits. Update reads the distance every frame and uses
 * private flags to switch between patrol, chase and attack. Coroutines handle the timed pauses,
 * and StopAllCoroutines breaks out of the bite loop when the dog chases or is hit. Collisions with
 * the player's hands or bar, or with bullets, subtract health, and the first hit after health
 * reaches zero kills the dog.
 */
using System.Collections.Generic;

using System.Collections;
using UnityEngine;

public class DogBehaviour : MonoBehaviour {

	public GameObject Player;
	public enum StartBehviour {Idle, Walking};
	public GameObject BloodEffect;
	private Animation Anim;
	public StartBehviour SB;
	private NavMeshAgent Nav;
	private bool Walk;
	private bool Alert_Chk;
	private bool Run_Chk;
	private bool Col_Chk;
	private bool Hit_Chk;
	private bool Death_Chk;
	/// <summary>
	/// Index into Des of the current patrol waypoint; it wraps to 0 after the last one.
	/// </summary>
	private int Des_No;
	private float health;

	public BoxCollider Jaw;
	public GameObject[] Des;

	public AudioClip[] DogSounds;
	private AudioSource AS;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		Anim = gameObject.GetComponent<Animation> ();
		Nav = gameObject.GetComponent<NavMeshAgent> ();
		Des_No = 0;
		Walk = true;
		Col_Chk = true;
		switch (SB) {
		case StartBehviour.Idle:
			Anim.Play ("idleLookAround");
			break;
		case StartBehviour.Walking:
			Anim.Play ("walk");
			Nav.SetDestination (Des [Des_No].transform.position);
			break;
		}
		health = 100f;
		// Detaching the dog means a moving parent no longer carries it along.
		gameObject.transform.parent = null;
		AS = gameObject.GetComponent<AudioSource> ();
	}
		
	// Update is called once per frame
	void Update () {
		float Distance = Vector3.Distance (gameObject.transform.position, Player.transform.position);
		if (Distance < 6f && !Alert_Chk) {
			Alert ();
		}
		// Walk keeps Stay_Idle from being started again on every frame while the dog stands at the
		// waypoint.
		if (SB == StartBehviour.Walking && Nav.remainingDistance <= 0.1f && Walk && !Alert_Chk) {
			StartCoroutine (Stay_Idle ());
			Walk = false;
		}
		if (!Hit_Chk && !Death_Chk) {
			if (Distance < 1.325f && Alert_Chk) {
				// Run_Chk marks that the bite loop is running, so it starts only once per
				// approach.
				if (!Run_Chk) {
					StartCoroutine (Attack ());
				}
				Run_Chk = true;
			} else if (Run_Chk && Distance > 1.325f) {
				// Leaving bite range ends the self-restarting Attack loop and resumes the chase.
				StopAllCoroutines ();
				Anim.Play ("run");
				Anim ["run"].speed = 1.5f;
				Nav.speed = 3f;
				Run_Chk = false;
				AS.PlayOneShot (DogSounds [0]);
			}
			if (Alert_Chk) {
				Nav.SetDestination (Player.transform.position);
				gameObject.transform.LookAt (Player.transform.position);
			}
		} else {
			Nav.speed = 0f;
		}
	}

	IEnumerator Attack() {
		Anim.Play ("standBite");
		AS.PlayOneShot(DogSounds[1]);
		Active_Jaw ();
		yield return new WaitForSeconds (0.7f);
		Anim.Play ("idleNormal");
		yield return new WaitForSeconds (1f);
		// Repeats every 1.7 s until StopAllCoroutines is called.
		StartCoroutine (Attack ());
	}

	public void Alert() {
		// Ends a waypoint pause, so it cannot send the dog walking again during the chase.
		StopAllCoroutines ();
		Walk = false;
		Anim.Play ("run");
		Anim ["run"].speed = 1.5f;
		Nav.speed = 3f;
		// Matches the bite range used in Update, so the agent stops where attacks begin.
		Nav.stoppingDistance = 1.325f;
		Alert_Chk = true;
		AS.PlayOneShot (DogSounds [0]);
	}

	IEnumerator Stay_Idle(){
		Anim.Play ("idleLookAround");
		Nav.speed = 0f;
		yield return new WaitForSeconds (2.5f);
		if (Des_No != Des.Length - 1) {
			Des_No++;
		} else {
			Des_No = 0;
		}
		Nav.SetDestination (Des [Des_No].transform.position);
		Anim.Play ("walk");
		Nav.speed = 1f;
		Walk = true;
	}

	void OnCollisionEnter(Collision collision) {
		if (((collision.gameObject.name == "mixamorig:RightHand" || collision.gameObject.name == "mixamorig:LeftHand" || collision.gameObject.name == "Bar") && collision.gameObject.transform.root.tag == "Player" && Col_Chk)||collision.gameObject.name=="BulletPistol"||collision.gameObject.name=="BulletRifle") {
			switch (collision.gameObject.name)
			{
			case "mixamorig:RightHand":
				Dog_Health (25f);
				Hit ();
				break;
			case "Bar":
				Dog_Health (30f);
				Hit ();
				break;
			case "BulletPistol": case "BulletRifle":
				Dog_Health (40f);
				// Bullets do not call Hit, so they neither stagger the dog nor stop its bite loop.
				StartCoroutine (Return_Collision ());
				break;
			}
			// Disables the striking collider, so one hand, bar or bullet cannot register repeated
			// hits from this contact.
			collision.collider.enabled = false;
		}
	}

	IEnumerator Return_Collision() {
		yield return new WaitForSeconds (0.5f);
		Col_Chk = true;
	}

	public void Hit() {
		Hit_Chk = true;
		BloodEffect.GetComponent<ParticleSystem> ().Play ();
		StopAllCoroutines ();
		StartCoroutine (Col_Return ());
	}

	IEnumerator Col_Return() {
		yield return new WaitForSeconds (0.75f);
		// Clearing Run_Chk lets Update restart the bite loop; the chase resumes at running speed.
		Hit_Chk = false;
		Run_Chk = false;
		if (Alert_Chk && !Death_Chk) {
			Anim.Play ("run");
			Nav.speed = 3f;
		}
	}

	public void Active_Jaw() {
		Jaw.enabled = true;
	}

	void Dog_Health(float Damage) {
		// Health is checked before damage is applied, so death comes on the hit after it reaches
		// zero or below. For example, 25-point hits leave 75, 50, 25, 0 and the fifth hit kills;
		// 40-point bullets leave 60, 20, -20 and the fourth kills.
		if (health <= 0f) {
			StopAllCoroutines ();
			Anim.Play ("death");
			AS.PlayOneShot(DogSounds[3]);
			Death_Chk = true;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (gameObject, 2.5f);
		} else {
			health = health - Damage;
			Anim.Play ("getHit");
			AS.PlayOneShot (DogSounds [2]);
		}
	}
}
