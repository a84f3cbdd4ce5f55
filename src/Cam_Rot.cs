/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class Cam_Rot : MonoBehaviour
{
	private void Start()
	{
	}
	private void Update()
	{
	}
}
