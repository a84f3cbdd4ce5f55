/*
 * After a collision ends, eases Cam toward Far_Pos each frame until it is within 0.015 units;
 * Cam_Dis clears Move_Chk on new contact.
 */
using UnityEngine;

public class Cam_Collison_Checker : MonoBehaviour
{
	public GameObject Cam;
	public GameObject Far_Pos;
	public bool Move_Chk;
	private void Start()
	{
	}
	private void Update()
	{
		if (this.Move_Chk)
		{
			// A factor of 2 times deltaTime closes about 3% of the gap per frame at 60 fps.
			this.Cam.transform.position = Vector3.Lerp(this.Cam.transform.position, this.Far_Pos.transform.position, 2f * Time.deltaTime);
			this.Cam.transform.rotation = Quaternion.Lerp(this.Cam.transform.rotation, this.Far_Pos.transform.rotation, 2.5f * Time.deltaTime);
			if (Vector3.Distance(this.Cam.transform.position, this.Far_Pos.transform.position) < 0.015f)
			{
				this.Move_Chk = false;
			}
		}
	}
	private void OnCollisionExit(Collision collisionInfo)
	{
		this.Move_Chk = true;
	}
}
