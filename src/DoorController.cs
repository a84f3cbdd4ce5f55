/*
 * Opens level-specific doors once the game controller exists. Start polls for
 * Game_Controller.Instance, then enables this door's Animator if its object name is listed for the
 * current LevelNo. A separate public method turns on NavMesh carving for the door's obstacle.
 */
using UnityEngine;
using System.Collections;

public class DoorController : MonoBehaviour
{
    public NavMeshObstacle DoorObstacle;
	void Start()
	{
		DoorObstacle = gameObject.GetComponentInChildren<NavMeshObstacle>();

		StopAllCoroutines();
		StartCoroutine(getInstance());
	}

	IEnumerator getInstance()
	{
		// Polls about every two seconds plus one frame until the controller singleton is set.
		while (Game_Controller.Instance == null)
		{
			print("hello i'm finding...");
		    yield return new WaitForSeconds(2);
			yield return null;
		}

		Open_Doors();
		StopAllCoroutines();
	}

	void Open_Doors() {
		print("hello i'm here, found the instance");
		// Matching is by exact object name: Door (9), for example, opens on both level 18 and
		// level 20, and any door not listed for the level stays closed.
		if (gameObject.name == "Door (3)" && Game_Controller.Instance.LevelNo == 16) {
			gameObject.GetComponent<Animator> ().enabled = true;
		} else if ((gameObject.name == "Door (1)"||gameObject.name=="Door (2)")
		           && Game_Controller.Instance.LevelNo == 17) {
			gameObject.GetComponent<Animator> ().enabled = true;
		} else if ((gameObject.name == "Door (9)"||gameObject.name=="Door123")
		           && Game_Controller.Instance.LevelNo == 18) {
			gameObject.GetComponent<Animator> ().enabled = true;
		} else if (gameObject.name == "Door (9)" && Game_Controller.Instance.LevelNo == 20) {
			gameObject.GetComponent<Animator> ().enabled = true;
		} else if ((gameObject.name == "Door (5)"||gameObject.name=="Door (8)")
		           && Game_Controller.Instance.LevelNo == 19) {
			gameObject.GetComponent<Animator> ().enabled = true;
		} else if ((gameObject.name == "Door (4)"||gameObject.name=="Door (7)"||gameObject.name=="Door (8)")
		           && Game_Controller.Instance.LevelNo == 21) {
			gameObject.GetComponent<Animator> ().enabled = true;
		} else if ((gameObject.name == "Door"||gameObject.name=="Door (1)")
		           && Game_Controller.Instance.LevelNo == 22) {
			gameObject.GetComponent<Animator> ().enabled = true;
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void Door_NavMeshObstacle() {
		// Carving cuts the obstacle into the NavMesh so agents path around it, once it has stayed
		// still for 0.25 s.
		DoorObstacle.carving = true;
		DoorObstacle.carvingTimeToStationary = 0.25f;
	}
}
