/*
 * Drives a patrol helicopter. Each frame it spins the rotor and draws a searchlight LineRenderer
 * from itself to EndPoint. Once Alert_Heli is set by Heli_detection, the light ends on the player
 * and the helicopter circles them. The first alerted frame pauses and disables its hoMove path,
 * and GoAway restarts the path and clears both flags so a later alert repeats this.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Heli_Behaviour : MonoBehaviour
{
		public GameObject Heli_light;
		public GameObject Rotar;
		public GameObject EndPoint;
		public GameObject PointLight;
		public GameObject Player;
		public GameObject PointL_Pos;
		LineRenderer LR;
		public Sprite[] H_Icon;
		[HideInInspector]
		public
		bool Alert_Heli;
		[HideInInspector]
		public
		bool Call_Once;

	 
		void Start ()
		{
				LR = Heli_light.GetComponent<LineRenderer> ();
				Player = GameObject.Find ("Player");
				PointL_Pos = GameObject.Find ("PointLight_Pos");
				StartCoroutine (RedBlue_Icon ());
		}

		void Update ()
		{
				Rotar.transform.RotateAround (new Vector3 (0, 1 * Time.deltaTime * 500, 0), .50f); 
				LR.SetPosition (0, gameObject.transform.position);
				if (!Alert_Heli) {
						LR.SetPosition (1, EndPoint.transform.position);
				} else {
						 
						LR.SetPosition (1, Player.transform.position);
						PointLight.transform.position = PointL_Pos.transform.position;
						// Orbits the player's position around the world up axis at 15 degrees per
						// second.
						transform.RotateAround (Player.transform.position, Vector3.up, 15 * Time.deltaTime);
						if (!Call_Once) {
								SearchPlayer ();
								Call_Once = true;
						}
				}
		}

		void SearchPlayer ()
		{

				gameObject.GetComponent<hoMove> ().Pause ();
				gameObject.GetComponent<hoMove> ().enabled = false;
		}

		public void GoAway ()
		{
				gameObject.GetComponent<hoMove> ().speed = 1;
				gameObject.GetComponent<hoMove> ().enabled = true;
				gameObject.GetComponent<hoMove> ().Resume ();
				gameObject.GetComponent<hoMove> ().moveToPath = true;
				Alert_Heli = false;
				Call_Once = false;
		}

		/// <summary>
		/// Each pass waits 0.5 s in total and starts a fresh copy of itself, so the map icon flips
		/// between H_Icon[0] and H_Icon[1] indefinitely; H_Icon needs two entries.
		/// </summary>
		IEnumerator RedBlue_Icon(){
			GetComponent<MapMarker>().markerSprite = H_Icon[0];
			yield return new WaitForSeconds (0.25f); 
			GetComponent<MapMarker>().markerSprite = H_Icon[1];
			yield return new WaitForSeconds (0.25f); 
			StartCoroutine(RedBlue_Icon());

		}

}
