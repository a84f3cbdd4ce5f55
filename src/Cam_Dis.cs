/*
 * While touching something, pulls this object toward Close_Pos; on first contact it stops the
 * checker's pull toward Far_Pos so the two don't fight.
 */
using UnityEngine;

public class Cam_Dis : MonoBehaviour
{
	public Transform Close_Pos;
	public Transform Col;
	private void Start()
	{
	}
	private void Update()
	{
	}
	private void OnCollisionEnter(Collision collisionInfo)
	{
		this.Col.GetComponent<Cam_Collison_Checker>().Move_Chk = false;
	}
	private void OnCollisionStay(Collision collisionInfo)
	{
		base.gameObject.transform.position = Vector3.Lerp(base.gameObject.transform.position, this.Close_Pos.transform.position, 7.5f * Time.deltaTime);
		base.gameObject.transform.rotation = Quaternion.Lerp(base.gameObject.transform.rotation, this.Close_Pos.transform.rotation, 7.5f * Time.deltaTime);
	}
}
