/*
 * Moves a bullet forward at 15 units per second and destroys it after a lifetime set by its type,
 * or on its first collision after sending Hit and Alert to what it struck.
 */
using UnityEngine;
using System;
using System.Collections;

public class Bullet_Move : MonoBehaviour
{
	public enum BulletType
	{
		PistolBullet,
		RifleBullet,
		SMGBullet,
		MachineGunBullet
	}
	public Bullet_Move.BulletType BT;
	private float B_Life;
	private void Start()
	{
		// Lifetime times speed gives the range: 0.25 s covers 3.75 units and 0.3 s covers 4.5.
		switch (this.BT)
		{
		case Bullet_Move.BulletType.PistolBullet:
			this.B_Life = 0.25f;
			break;
		case Bullet_Move.BulletType.RifleBullet:
			this.B_Life = 0.3f;
			break;
		case Bullet_Move.BulletType.SMGBullet:
			this.B_Life = 0.25f;
			break;
		case Bullet_Move.BulletType.MachineGunBullet:
			this.B_Life = 0.3f;
			break;
		}
		base.StartCoroutine(this.Destroy_Bullet());
	}
	private void Update()
	{
		base.gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 15f);
	}
	private IEnumerator Destroy_Bullet()
	{
		yield return new WaitForSeconds(this.B_Life);
		UnityEngine.Object.Destroy(base.gameObject);
	}
	private void OnCollisionEnter(Collision Col_Obj)
	{
		// DontRequireReceiver lets objects without Hit or Alert methods be struck without error.
		Col_Obj.gameObject.SendMessage("Hit", SendMessageOptions.DontRequireReceiver);
        Col_Obj.gameObject.SendMessage("Alert", SendMessageOptions.DontRequireReceiver);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
