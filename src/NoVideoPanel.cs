/*
 * Panel whose ClosePanel method deactivates its own GameObject; Start and Update are empty.
 */
using UnityEngine;

public class NoVideoPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ClosePanel () {
		this.gameObject.SetActive (false);
	}
}
