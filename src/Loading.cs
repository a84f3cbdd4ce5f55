/*
 * levelName starts an asynchronous scene load and keeps the operation. Each frame, Update mirrors
 * its progress in the bar, requests one interstitial ad once progress passes 0.5, and destroys
 * this GameObject when the load is done.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	public Image bar;
	AsyncOperation a;
	public GameObject DeerModelCam;
	public Camera ModelCamera;
	bool isAdd;
	// Use this for initialization
	void Start () {
		
	}
	public void levelName(string level) {
		
		a = Application.LoadLevelAsync (level);
	}

	// Update is called once per frame
	void Update () {
		bar.fillAmount = a.progress;

		if (a.progress > 0.5f && !isAdd) {
			isAdd = true;

			if(IntegrationManager.Instance) {
				IntegrationManager.Instance.ShowAdmobInterstetials ();
			}
		}

		if (a.isDone ) {

			Destroy (this.gameObject);
		}
	}
}
