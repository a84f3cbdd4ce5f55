/*
 * The stealth level's tutorial panels: Active_Panel3 shows the tutorial with its third panel only.
 */
using UnityEngine;

public class MainTutorial : MonoBehaviour {

	public GameObject[] Panels;

	public void Active_Panel3 ()
	{
		gameObject.SetActive (true);
		for (int i = 0; i < Panels.Length; i++) {
			Panels [i].SetActive (i == 2);
		}
	}
}
