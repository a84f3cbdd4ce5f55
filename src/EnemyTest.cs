/*
 * Its three methods are empty, so it adds no behaviour.
 */
using UnityEngine;

public class EnemyTest : MonoBehaviour {

	void Start () {
	}

	void Update () {
	}

	void Destroy_This() {
	}
}
