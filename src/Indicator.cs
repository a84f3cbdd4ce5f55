/*
 * Points this object at the nearest enemy and shows its distance. Half a second after Start it
 * gathers every object tagged "Enemy". One loop then turns toward Target every 0.025 s. Another
 * loop, every 0.25 s, picks the closest enemy under 100 units, updates Dis_Txt and tells
 * Game_Controller whether to show the indicator hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Indicator : MonoBehaviour {

	public static Indicator Instance;
	GameObject[] Enem;
	public List<GameObject> Enemies;
	public GameObject Target;
	public Text Dis_Txt;
	void Start() {
		if (Instance == null) {
			Instance = this;
		}
		if (!PlayerPrefs.HasKey("IndicatorPoint")) {
			PlayerPrefs.SetString("IndicatorPoint","NotDone");
		}
		Invoke ("CountEnemies", 0.5f);
	}
	 
	void CountEnemies() {
		Enem = GameObject.FindGameObjectsWithTag ("Enemy");
		Enemies.AddRange (Enem);
		StartCoroutine (FindTarget ());
		StartCoroutine (Detect());
	}
	IEnumerator FindTarget(){
		yield return new WaitForSeconds (0.025f);
		if (Target != null) {
			transform.LookAt (Target.transform.position);
		}
		StartCoroutine (FindTarget ());
	}
	IEnumerator Detect() {
		float Dis = 100;
		foreach(GameObject E in Enemies){
			GameObject CG = E;
			if (CG != null) {
				if(Vector3.Distance(gameObject.transform.position,CG.transform.position) < Dis){
						Dis = Vector3.Distance(gameObject.transform.position,CG.transform.position);
						Target = CG;
				}
			}
			else
			{
				// A destroyed enemy is skipped; the nearest one left is picked.
				continue;
			}
		}
		int D = (int)Dis;
		// The hint turns on only within 8 m, when LevelNo is 2, FirstTime is 2 and IndicatorPoint
		// is still "NotDone".
		if(D < 8 && PlayerPrefs.GetString("IndicatorPoint") == "NotDone" && Game_Controller.Instance.LevelNo == 2 && PlayerPrefs.GetInt("FirstTime") == 2){
			Game_Controller.Instance.forIndicator(true);		
		}
		else
		{
		   Game_Controller.Instance.forIndicator(false);		
		}

		Dis_Txt.text = "Distance : "+ D.ToString() + " M";
		yield return new WaitForSeconds(0.25f);
		StartCoroutine (Detect());
	}
}
