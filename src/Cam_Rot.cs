using UnityEngine;

public class Cam_Rot : MonoBehaviour
{
	public Cam_Rot()
	{
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
}
