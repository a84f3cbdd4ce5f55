/*
 * The lock-pick screen's pin. While the screen (Lock, opened by Lock_Changer for a LockPickUp)
 * is up, this pin slides back and forth along x between -Range and Range. Stop_Pin (the screen's
 * button) tries to stop it: within Hit_Width of Target the pin stops and picks the lock, so after a
 * second the door opens (Game_Controller.Open_PickUPDoor), the level moves on to its next lock
 * (Call_LockAgain) and the screen closes; a miss leaves it sliding while the lock time runs. Game_Controller sets False_Lock when the lock time runs
 * out, which stops the pin and closes the screen.
 */
using UnityEngine;
using System.Collections;

public class Moving_Pin : MonoBehaviour {

	public bool False_Lock;
	public GameObject Lock;
	public GameObject Target;
	public float Speed = 150f;
	public float Range = 150f;
	public float Hit_Width = 15f;

	bool Picked;
	float Dir = 1f;

	void Update ()
	{
		if (False_Lock) {
			Lock.SetActive (false);
			return;
		}
		if (!Picked) {
			Vector3 P = gameObject.transform.localPosition;
			P.x += Dir * Speed * Time.deltaTime;
			if (P.x >= Range) {
				P.x = Range;
				Dir = -1f;
			} else if (P.x <= -Range) {
				P.x = -Range;
				Dir = 1f;
			}
			gameObject.transform.localPosition = P;
		}
	}

	public void Stop_Pin ()
	{
		if (Picked) {
			return;
		}
		if (Mathf.Abs (gameObject.transform.localPosition.x - Target.transform.localPosition.x) <= Hit_Width) {
			Picked = true;
			StartCoroutine (Lock_Opened ());
		}
	}

	IEnumerator Lock_Opened ()
	{
		yield return new WaitForSeconds (1f);
		Game_Controller.Instance.Open_PickUPDoor ();
		Game_Controller.Instance.Call_LockAgain ();
		Lock.SetActive (false);
		Picked = false;
	}
}
