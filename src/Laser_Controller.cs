/*
 * At start, copies each positions entry into the matching vertex of this object's LineRenderer, so
 * the beam runs through those points.
 */
using UnityEngine;

public class Laser_Controller : MonoBehaviour
{
	public Transform[] positions;
		void Start ()
		{
				for (int i = 0; i <= positions.Length - 1; i++) {
						GetComponent<LineRenderer> ().SetPosition (i, positions[i].position);
				}
		}

		void Update ()
		{
	
		}
}
