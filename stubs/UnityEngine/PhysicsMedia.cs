// Stand-in for the Unity engine (UnityEngine): the data physics, rendering, audio and animation would fill.
// Nothing is simulated or drawn: the host sets the values and sends the physics messages itself.
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2, FreezePositionZ = 8
	}

	public enum WrapMode { Loop = 2 }

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public ContactPoint(Vector3 point) { this.point = point; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		// The last force applied, kept for the host to read.
		public Vector3 lastForce;

		public void AddForceAtPosition(Vector3 force, Vector3 position) { lastForce = force; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;

		// The Rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public bool isGrounded { get; set; } = true;
	}

	// Built by the host for OnCollisionEnter / OnCollisionStay / OnCollisionExit.
	public class Collision
	{
		GameObject other;
		Rigidbody body;
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;

		public Collision(Collider collider, Vector3 point)
		{
			this.collider = collider;
			contacts = new[] { new ContactPoint(point) };
		}
		public Rigidbody rigidbody { get { return body ?? collider?.attachedRigidbody; } set { body = value; } }
		// As in Unity: the object of the other rigidbody, else of the other collider.
		public GameObject gameObject
		{
			get { return other ?? (rigidbody != null ? rigidbody.gameObject : collider?.gameObject); }
			set { other = value; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Nothing is drawn: the bounds sit on the object.
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Camera : Behaviour { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		// The clip last played with PlayOneShot, kept for the host to read.
		public AudioClip lastOneShot;

		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;

		public bool Play() { return true; }
		public void Stop() { }
	}

	public class TerrainData : Object { }

	public class Terrain : Behaviour { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
