/*
 * Starts loading the Main scene asynchronously and fills the Bar image with its progress each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour {
	public Image Bar;
	AsyncOperation op;
	// Use this for initialization
	void Start () {
		op = Application.LoadLevelAsync("Main");
	}
	
	// Update is called once per frame
	void Update () {
		if(!op.isDone){

			Bar.fillAmount = op.progress;
		}
	}
}
