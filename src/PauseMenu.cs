/*
 * Pause overlay. On enable, it copies the mouse-look X sensitivity into the slider and saves it as
 * "sens". setValue applies a slider value to both axes and stores it. ClickButton resumes, replays
 * or returns to the main menu, then destroys the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {
	public AudioClip click;
	public Slider SensitivitySlider;
	public MouseLooking Mouse;
	void OnEnable ()
	{
		Mouse = FindObjectOfType<MouseLooking>();
		SensitivitySlider.value = Mouse.sensitivityX;
		PlayerPrefs.SetFloat ("sens", SensitivitySlider.value);
	}

	public void setValue(float value) {
		Mouse.sensitivityX = value;
		Mouse.sensitivityY = value;
		PlayerPrefs.SetFloat ("sens", value);
	}

	public void ClickButton(string name) {
		
		if (PlayerPrefs.GetString ("Sounds").Equals ("True")) {
			GetComponent<AudioSource> ().PlayOneShot (click);
		}
		// All three named actions restore Time.timeScale to 1. Any other name only closes the menu
		// and leaves time as it was.
		if (name.Equals ("resume")) {
			FindObjectOfType<GamePlayController>().setPauseStatus (false);
			Time.timeScale = 1f;
		} else if (name.Equals ("replay")) {
			Time.timeScale = 1f;
			FindObjectOfType<GamePlayController>().GetComponent<GamePlayController> ().pauseButtonsAction ("replay");
		} else if (name.Equals ("main")) {
			Time.timeScale = 1f;
			FindObjectOfType<GamePlayController>().GetComponent<GamePlayController> ().pauseButtonsAction ("main");
		}

		
		Destroy (this.gameObject);	
	}
}
