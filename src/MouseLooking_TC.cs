/*
 * The stealth camera's look control: turns this object by the look input (Mouse X, Mouse Y) times
 * the sensitivities, up and down within minimumY to maximumY. Ristict stops it (Game_Controller,
 * before the camera looks at the window that a guard saw the player from). ReturnMode, which
 * Game_Controller.Continue sends to Cam, gives it back and returns the camera from the window to
 * the player.
 */
using UnityEngine;

public class MouseLooking_TC : MonoBehaviour {

	public float sensitivityX = 2f;
	public float sensitivityY = 2f;
	public float minimumY = -30f;
	public float maximumY = 30f;

	float rotationX;
	float rotationY;
	Quaternion originalRotation;
	bool Look_Stopped;
	Vector3 Follower_LocalPos;

	void Start ()
	{
		originalRotation = transform.localRotation;
	}

	void Update ()
	{
		if (!Look_Stopped) {
			rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
			rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			transform.localRotation = originalRotation * Quaternion.Euler (-rotationY, rotationX, 0f);
		}
	}

	public void Ristict ()
	{
		Look_Stopped = true;
		// The window view drags the camera's follow point away; keep where it was.
		Follower_LocalPos = FindObjectOfType<Camera_Follow> ().Follower.transform.localPosition;
	}

	public void ReturnMode ()
	{
		if (Look_Stopped) {
			// Camera_Follow has no call to leave the window view, so its window points are pointed
			// back at the follow point, which goes back to where it was.
			Camera_Follow CF = FindObjectOfType<Camera_Follow> ();
			CF.Follower.transform.localPosition = Follower_LocalPos;
			CF.Follower_Window = CF.Follower;
			CF.Follower_Pos = CF.Follower;
		}
		Look_Stopped = false;
	}
}
