/*
 * Sweeps a camera back and forth while blinking its map marker and looping a sound. StopMovement
 * freezes it, stops its coroutines and ends the level, and StartMovement resumes it. Hack_Cam
 * disables two child colliders and the blinking, and Start_CamAgain restores them after 120
 * seconds. Alert and Hacked both block the sweep.
 */
using UnityEngine;
using System;
using System.Collections;

public class CCTV_CAM : MonoBehaviour
{
	/// <summary>
	/// RL is the sweep direction: true turns toward the lower limit, false toward the upper one,
	/// and Update flips it at each end.
	/// </summary>
	private bool RL;
	private int N;
	public GameObject Guard;
	public GameObject S_Point;
	public Sprite[] C_Icon;
	public AudioClip Cam_AlertSound;
	private AudioSource AS;
	private bool Alert;
	private bool Hacked;
	private void Start()
	{
		this.RL = true;
	}
	private void OnEnable()
	{
		// Runs in OnEnable, so the blink and sound restart whenever the object is reactivated.
		base.StartCoroutine("RedBlue_Icon");
		this.N = 0;
		this.AS = base.gameObject.GetComponent<AudioSource>();
		if (Constants.isSoundOn())
		{
			this.AS.loop = true;
			this.AS.Play();
		}
	}
	public void Hack_Cam()
	{
		print("I Tried");
		this.Hacked = true;
		base.StartCoroutine(this.Start_CamAgain());
		// Both colliders under EnemyEyes (1) stay off until Start_CamAgain re-enables them.
		base.gameObject.transform.FindChild("EnemyEyes (1)").FindChild("FarCollision").gameObject.SetActive(false);
		base.gameObject.transform.FindChild("EnemyEyes (1)").FindChild("CloseCollision").gameObject.SetActive(false);
		base.StopCoroutine("RedBlue_Icon");
		// While hacked, the marker stays on the first sprite.
		base.gameObject.GetComponent<MapMarker>().markerSprite = this.C_Icon[0];
	}
	private IEnumerator Start_CamAgain()
	{
		print("I Tried Again");
		yield return new WaitForSeconds(120f);
		base.gameObject.transform.FindChild("EnemyEyes (1)").FindChild("FarCollision").gameObject.SetActive(true);
		base.gameObject.transform.FindChild("EnemyEyes (1)").FindChild("CloseCollision").gameObject.SetActive(true);
		this.Hacked = false;
		base.StartCoroutine("RedBlue_Icon");
		base.StopCoroutine(this.Start_CamAgain());
	}
	private void Update()
	{
		if (!this.Alert && !this.Hacked)
		{
			if (base.gameObject.name == "Mover")
			{
				// localRotation.y is a quaternion component, not degrees; for pure yaw ±0.6 is
				// about ±74 degrees.
				if (base.gameObject.transform.localRotation.y > -0.6f && this.RL)
				{
					// With this overload the vector is only the axis and 1f is the angle, so the
					// camera turns one degree per frame.
					base.gameObject.transform.Rotate(Vector3.down * Time.deltaTime * 5f, 1f);
				}
				else if (this.RL)
				{
					this.RL = false;
				}
				if (base.gameObject.transform.localRotation.y < 0.6f && !this.RL)
				{
					base.gameObject.transform.Rotate(Vector3.down * Time.deltaTime * -5f, 1f);
				}
				else if (!this.RL)
				{
					this.RL = true;
				}
			}
			else if (base.gameObject.name == "Move")
			{
				if (base.gameObject.transform.localRotation.y > 0.2f && this.RL)
				{
					base.gameObject.transform.Rotate(Vector3.down * Time.deltaTime * 1f, 0.25f);
				}
				else if (this.RL)
				{
					this.RL = false;
				}
				if (base.gameObject.transform.localRotation.y < 0.65f && !this.RL)
				{
					base.gameObject.transform.Rotate(Vector3.down * Time.deltaTime * -1f, 0.25f);
				}
				else if (!this.RL)
				{
					this.RL = true;
				}
			}
		}
	}
	private IEnumerator Rotate_CAM()
	{
		yield return new WaitForSeconds(0.01f);
		base.StartCoroutine(this.Rotate_CAM());
	}
	/// <summary>
	/// StopAllCoroutines also cancels the blink and any pending Start_CamAgain.
	/// </summary>
	public void StopMovement()
	{
		this.Alert = true;
		base.StopAllCoroutines();
		Game_Controller.Instance.Level_GameOver("CAM");
		if (Constants.isSoundOn())
		{
			this.AS.Stop();
			this.AS.PlayOneShot(this.Cam_AlertSound);
		}
	}
	public void StartMovement()
	{
		this.Alert = false;
		base.StartCoroutine("RedBlue_Icon");
		if (Constants.isSoundOn())
		{
			this.AS.Play();
		}
	}
	private IEnumerator Generate_Enemy()
	{
		GameObject Guard1 = UnityEngine.Object.Instantiate(this.Guard, this.S_Point.transform.position, Quaternion.identity);
		Guard1.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Knife_Or_Rod;
		Guard1.GetComponent<Enemy_Behaviour>().StartCoroutine("Alert_Me");
		Guard1.name = "PatrolOfficer";
		this.N++;
		yield return new WaitForSeconds(2f);
	}
	/// <summary>
	/// Shows C_Icon[0] then C_Icon[1] for 0.25 s each and restarts itself, so C_Icon needs at least
	/// two sprites.
	/// </summary>
	private IEnumerator RedBlue_Icon()
	{
		base.gameObject.GetComponent<MapMarker>().markerSprite = this.C_Icon[0];
		yield return new WaitForSeconds(0.25f);
		base.gameObject.GetComponent<MapMarker>().markerSprite = this.C_Icon[1];
		yield return new WaitForSeconds(0.25f);
		base.StartCoroutine("RedBlue_Icon");
	}
}
