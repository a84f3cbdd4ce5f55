/*
 * Back returns to the scene at build index 0.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Back(){
		Application.LoadLevel(0);
	}
}
