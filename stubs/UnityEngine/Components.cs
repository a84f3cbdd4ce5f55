// Stand-in for Unity's built-in components and assets. Plain data holders where the engine would
// render, animate, play sound or simulate physics: they keep what they were told, so a run can read
// it back. Physics.OverlapSphere and NavMeshAgent's straight-line movement do real work.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Texture : Object { public int width, height; }
	public enum TextureFormat { RGB24, ARGB32 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// Both do nothing, so the texture holds no pixels, unlike Unity, which copies them from
		/// the screen and uploads them.
		/// </summary>
		public void ReadPixels(Rect source, int x, int y) { }
		public void Apply() { }
	}
	public class Sprite : Object { public Texture2D texture; public static Sprite Create(Texture2D t, Rect r, Vector2 pivot, float pixelsPerUnit) { return new Sprite { texture = t }; } }
	public class Material : Object { public Color color = Color.white; public Texture mainTexture; }
	public class AudioClip : Object { }

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public Collision(GameObject other, Collider col) { gameObject = other; collider = col; }
		public GameObject gameObject { get; private set; }
		public Collider collider { get; private set; }
	}

	public static class Physics
	{
		/// <summary>The enabled colliders of active objects within the radius of the point.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			// Measures to each collider's transform position and ignores its shape and size,
			// unlike Unity, which tests the collider's volume. A large collider centred 3 units
			// away therefore misses a radius of 2.
			return Host.ActiveObjects().SelectMany(g => g.GetComponents<Collider>())
				.Where(c => c.enabled && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int i, Vector3 p) { if (i >= positions.Length) Array.Resize(ref positions, i + 1); positions[i] = p; }
	}

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		/// <summary>What it was told to play, last first.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; if (clip != null) played.Insert(0, clip); }
		public void Play(ulong delay) { Play(); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { played.Insert(0, c); }
	}

	public class Animator : Behaviour
	{
		/// <summary>The parameters it was told, by name; a trigger stays true.</summary>
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
	}

	public class AnimationState { public float speed = 1f; public string name; }
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name]
		{
			get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name }; return s; }
		}
		/// <summary>
		/// Always returns true, unlike Unity, which returns false for a clip the component does not
		/// have.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Play(bool withChildren) { isPlaying = true; }
	}

	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f, stoppingDistance;
		Vector3 target;
		bool hasPath;
		public bool SetDestination(Vector3 p) { target = p; hasPath = true; return true; }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }
		/// <summary>Moves straight toward the destination at speed.</summary>
		void Update()
		{
			if (!hasPath || remainingDistance <= stoppingDistance) return;
			Vector3 before = transform.position;
			Vector3 flat = new Vector3(target.x, before.y, target.z);
			transform.position = Vector3.MoveTowards(before, flat, speed * Time.deltaTime);
			if ((flat - before).sqrMagnitude > 0f) transform.LookAt(flat);
		}
	}
	public class NavMeshObstacle : Behaviour { public bool carving; public float carvingTimeToStationary; }
	public static class QualitySettings { public static int vSyncCount; }
}
