/*
 * When the Player touches this code card, Game_Controller.Get_Codes is called and the card is
 * hidden, so it counts only once.
 */
using UnityEngine;

public class Lock_Cards : MonoBehaviour
{

		void Start ()
		{
	
		}

		void Update ()
		{
	
		}

		void OnCollisionEnter (Collision collision)
		{
				if (collision.gameObject.name == "Player") {
						Game_Controller.Instance.Get_Codes ();
						gameObject.SetActive (false);
				}
		}

}
