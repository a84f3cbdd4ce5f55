/*
 * The stealth player's joystick movement. val is the stick's strength (0 to 1); enemies hear a
 * running player (val over 0.5). While Move_Check is on, the player turns to the stick's direction
 * seen from PlayerCam and moves, crawling while prone, else walking up to half strength and running
 * above it, through Player_BehaviourController. Lock_Changer turns Move_Check off to freeze the
 * player at a lock; the next touch of the stick (after letting go) turns it on again.
 */
using UnityEngine;
using System.Collections;

public class Player_Controller : MonoBehaviour {

	public static Player_Controller Instance;
	public bool Move_Check;
	public float val;
	public float Speed = 3f;

	Player_BehaviourController PBC;
	bool Stick_Held;
	bool Moving;

	void Start ()
	{
		if (Instance == null) {
			Instance = this;
		}
		PBC = gameObject.GetComponent<Player_BehaviourController> ();
	}

	void Update ()
	{
		float H = Input.GetAxis ("Horizontal");
		float V = Input.GetAxis ("Vertical");
		float Strength = Mathf.Clamp01 (new Vector2 (H, V).magnitude);

		if (Strength > 0) {
			if (!Stick_Held) {
				Stick_Held = true;
				Move_Check = true;
			}
		} else {
			Stick_Held = false;
			Move_Check = false;
		}

		if (Move_Check) {
			val = Strength;
			Vector3 Forward = PBC.PlayerCam.transform.forward;
			Vector3 Right = PBC.PlayerCam.transform.right;
			Forward.y = 0;
			Right.y = 0;
			gameObject.transform.rotation = Quaternion.LookRotation (Forward * V + Right * H);
			gameObject.transform.Translate (Vector3.forward * val * Speed * Time.deltaTime);
			if (PBC.Crawl_Check) {
				PBC.Player_Crawl ();
			} else if (val > 0.5f) {
				PBC.Player_Run ();
			} else {
				PBC.Player_Walk ();
			}
			Moving = true;
		} else {
			val = 0;
			if (Moving) {
				Moving = false;
				PBC.Player_Idle ();
			}
		}
	}
}
