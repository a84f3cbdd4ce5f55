/*
 * Holds a public GameController reference for the Inspector and defines no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {

	public GameController GameC;
}
