/*
 * The intro's fader: FadeIn shows this object's Image and raises its alpha from 0 to 1 over
 * Fade_Time seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameplay_Fade : MonoBehaviour {

	public float Fade_Time = 1f;
	Image Fade_Img;
	bool Fading;

	public void FadeIn ()
	{
		gameObject.SetActive (true);
		Fade_Img = gameObject.GetComponent<Image> ();
		Fade_Img.color = new Color (Fade_Img.color.r, Fade_Img.color.g, Fade_Img.color.b, 0f);
		Fading = true;
	}

	void Update ()
	{
		if (Fading) {
			float A = Mathf.MoveTowards (Fade_Img.color.a, 1f, Time.deltaTime / Fade_Time);
			Fade_Img.color = new Color (Fade_Img.color.r, Fade_Img.color.g, Fade_Img.color.b, A);
			if (A >= 1f) {
				Fading = false;
			}
		}
	}
}
