/*
 * Eases this object toward Follower each frame; after LookAtWindow it eases toward Follower_Window
 * instead while also dragging Follower toward Follower_Pos.
 */
using UnityEngine;

public class Camera_Follow : MonoBehaviour
{
	public GameObject Follower;
	public GameObject Follower_Window;
	public GameObject Follower_Pos;
	public GameObject Player;
	private bool canLookWindow;
	private void Start()
	{
		// Overwrites any Inspector value with the object named Player.
		this.Player = GameObject.Find("Player");
	}
	public void LookAtWindow()
	{
		this.canLookWindow = true;
	}
	private void Update()
	{
		if (!this.canLookWindow)
		{
			base.gameObject.transform.position = Vector3.Lerp(base.gameObject.transform.position, this.Follower.transform.position, 5f * Time.deltaTime);
		}
		else
		{
			base.gameObject.transform.position = Vector3.Lerp(base.gameObject.transform.position, this.Follower_Window.transform.position, 5f * Time.deltaTime);
			this.Follower.transform.position = Vector3.Lerp(this.Follower.transform.position, this.Follower_Pos.transform.position, 5f * Time.deltaTime);
		}
	}
}
