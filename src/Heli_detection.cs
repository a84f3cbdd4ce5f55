/*
 * Detects the player under a helicopter's light. On contact it alerts the Heli_Behaviour, picks
 * the nearest "CC" collider within 250 units, takes that collider's grandparent as NearCar, and
 * loops alert sounds. While alerted, Update waits until the player is within 5 units of NearCar.
 * It then sends the helicopter away and re-enables detection after 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Heli_detection : MonoBehaviour
{
	public GameObject Heli;
	public GameObject Near_CarDetector;
	public GameObject NearCar;
	public GameObject Player;
	public Collider[] Cols;
	public AudioClip[] Sounds;
	int i;
	int p;
	float Dis;
	public bool Alert;
		void Start ()
		{
				i = 0;
				p = 0;
				Player = GameObject.Find ("Player");
		}

		void Update ()
		{
			if (Alert) {
					if (Vector3.Distance (Player.transform.position, NearCar.transform.position) < 5) {
							Alert = false;
							transform.parent.gameObject.GetComponent<Heli_Behaviour> ().GoAway ();
							NearCar = null;
							p = 0;
							StartCoroutine (DetectAgain ());
							gameObject.GetComponent<AudioSource> ().Stop ();
					}
			}
		}

		void OnCollisionEnter (Collision collision)
		{
				if (collision.gameObject.name == "Player") {
						print("I am in");
						Heli.GetComponent<Heli_Behaviour> ().Alert_Heli = true;
						Cols = Physics.OverlapSphere (gameObject.transform.position, 250);
						foreach (Collider C in Cols) {	 
								if (C.gameObject.name == "CC") {
										// p counts CC hits in this search. The first hit sets Dis,
										// and later ones replace it only if they are closer; for
										// example, hits at 40 then 25 keep the one at 25.
										if (p == 0) {
												Near_CarDetector = C.gameObject;
												Dis = Vector3.Distance (gameObject.transform.position, C.transform.position);
										} else {
												if (Dis > Vector3.Distance (gameObject.transform.position, C.transform.position)) {
														Near_CarDetector = C.gameObject;
														Dis = Vector3.Distance (gameObject.transform.position, C.transform.position);
												}
										}
										p++;
								}
						}
						// Relies on a CC collider having been found, whose grandparent is the car
						// to reach.
						NearCar = Near_CarDetector.transform.parent.transform.parent.gameObject;
						Near_CarDetector.GetComponent<Enemy_FrontView> ().Kill_Colliders ();
						gameObject.GetComponent<SphereCollider> ().enabled = false;
						Alert = true;
						Cols = null;
						 StartCoroutine(PlaySounds());
		}
	}
		IEnumerator DetectAgain ()
		{
				yield return new WaitForSeconds (1.5f);
				gameObject.GetComponent<SphereCollider> ().enabled = true;
				// This also ends the PlaySounds loop started on detection.
				StopAllCoroutines ();
		}
		IEnumerator PlaySounds(){
			// Random.Range with ints excludes 5, so indices 0 to 4 are drawn and Sounds needs five
			// clips.
			gameObject.GetComponent<AudioSource> ().PlayOneShot(Sounds[Random.Range(0,5)]);
			yield return new WaitForSeconds (5);
			StartCoroutine(PlaySounds());
		}
}
