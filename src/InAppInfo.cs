/*
 * Panel whose Close method deactivates the GameObject it is attached to; Start and Update are
 * empty.
 */
using UnityEngine;

public class InAppInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Close()
	{
		this.gameObject.SetActive (false);
	}

}
