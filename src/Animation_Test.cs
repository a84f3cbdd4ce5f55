/*
 * Snaps this object onto Enemy's parent, position and rotation; StopStealth_Attack unparents it
 * and zeroes pitch and roll, keeping only the Y angle.
 */
using UnityEngine;

public class Animation_Test : MonoBehaviour
{
	public GameObject Enemy;
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void ReachEnemy()
	{
		base.gameObject.transform.parent = this.Enemy.transform.parent;
		base.gameObject.transform.position = this.Enemy.transform.position;
		base.gameObject.transform.rotation = this.Enemy.transform.rotation;
	}
	public void StopStealth_Attack()
	{
		base.gameObject.transform.parent = null;
		base.gameObject.transform.rotation = Quaternion.Euler(0f, base.gameObject.transform.eulerAngles.y, 0f);
	}
}
