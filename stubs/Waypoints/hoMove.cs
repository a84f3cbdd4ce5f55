// Stand-in for the hoMove waypoint mover: a small working replacement. It moves its object along
// the waypoints that the scene gives it, at speed units per second, facing where it goes. It starts
// by itself if onStart is set, else on StartMove; at the last waypoint it starts over if loop is set,
// else it stops. Pause and Resume hold and continue; Stop ends the walk (StartMove begins it again).
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5f;
	public bool onStart;
	public bool loop;
	/// <summary>If set, StartMove travels from where the object is to the first waypoint; else it
	/// places the object there.</summary>
	public bool moveToPath;

	int next;
	bool moving, paused;

	void Start()
	{
		if (onStart) StartMove();
	}

	public void StartMove()
	{
		next = 0;
		moving = waypoints != null && waypoints.Length > 0;
		paused = false;
		if (moving && !moveToPath) transform.position = waypoints[0].position;
	}

	public void Stop() { moving = false; paused = false; }

	public void Pause() { paused = true; }

	public void Resume() { paused = false; }

	void Update()
	{
		if (!moving || paused) return;
		float step = speed * Time.deltaTime;
		// At most one lap a frame, so a path of points in one place cannot hold the frame.
		for (int i = 0; moving && step > 0f && i <= waypoints.Length; i++)
		{
			Vector3 to = waypoints[next].position - transform.position;
			float distance = to.magnitude;
			if (distance > 1e-4f)
			{
				Vector3 flat = new Vector3(to.x, 0f, to.z);
				if (flat.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(flat);
			}
			if (distance > step)
			{
				transform.position = transform.position + to / distance * step;
				return;
			}
			transform.position = waypoints[next].position;
			step -= distance;
			next++;
			if (next < waypoints.Length) continue;
			next = 0;
			moving = loop;
		}
	}
}
