/*
 * Ends the level with reason "LASER" when an object named Player enters this object's trigger.
 */
using UnityEngine;
public class Laser_Detector : MonoBehaviour
{
	void Start ()
	{
		
	}
	void Update ()
	{
	
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Player") {
			Game_Controller.Instance.Level_GameOver ("LASER");
			print ("I am in");
		}
	}
}
