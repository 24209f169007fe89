// Stand-in for the game engine's built-in components: plain record-keeping parts (camera, colliders,
// physics bodies, renderers, particles, audio, animation) that keep what the game gives them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Player.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	/// <summary>A box in local space (centre and size, scaled with the transform).</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>World axis-aligned bounds: [min, max].</summary>
		internal Vector3[] WorldBounds()
		{
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = min * -1;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1));
				Vector3 p = transform.TransformPoint(corner);
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
			return new[] { min, max };
		}
	}

	public class Collider2D : Behaviour { }

	public class Collision { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float drag, angularDrag;
	}

	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer { }

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		// Kept: DrawLineScript's only result is the line's ends, which a scenery test reads.
		public List<Vector3> positions = new List<Vector3>();
		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index) positions.Add(Vector3.zero);
			positions[index] = position;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isStopped = true;
		public void Play(bool withChildren = true) { isStopped = false; }
		public void Stop(bool withChildren = true) { isStopped = true; }
		public void Pause() { }
		public void Emit(int count) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1, pitch = 1, time;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
	}

	public class AudioListener : Behaviour { }

	public class AudioReverbZone : Behaviour { }

	public class Animator : Behaviour
	{
		public float speed = 1;
		public void Play(string stateName) { }
	}

	public class Animation : Behaviour
	{
		public void Play() { }
		public void Stop() { }
	}
}
