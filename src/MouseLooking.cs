/*
 * The sniper view: turns this object by the look input (Mouse X, Mouse Y) times sensitivityX and
 * sensitivityY, up and down within minimumY to maximumY. PauseMenu's slider sets the
 * sensitivities and stores them as "sens", which the next level starts with.
 */
using UnityEngine;

public class MouseLooking : MonoBehaviour {

	public float sensitivityX = 2f;
	public float sensitivityY = 2f;
	public float minimumY = -60f;
	public float maximumY = 60f;

	float rotationX;
	float rotationY;
	Quaternion originalRotation;

	void Start ()
	{
		originalRotation = transform.localRotation;
		if (PlayerPrefs.HasKey ("sens")) {
			sensitivityX = PlayerPrefs.GetFloat ("sens");
			sensitivityY = PlayerPrefs.GetFloat ("sens");
		}
	}

	void Update ()
	{
		rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
		rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		transform.localRotation = originalRotation * Quaternion.Euler (-rotationY, rotationX, 0f);
	}
}
