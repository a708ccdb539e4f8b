// Stand-in for Unity's physics and camera, simply: colliders are world-space boxes, rigidbodies move by their velocity, no gravity and no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Impulse,
		VelocityChange,
		Acceleration
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public struct Bounds
	{
		public Vector3 min;
		public Vector3 max;

		public Vector3 center => (min + max) * 0.5f;

		public Vector3 size => max - min;

		public bool Intersects(Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;

		public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

		/// <summary>The collider's local box, before the transform: half extents about center.</summary>
		internal virtual Vector3 HalfExtents => new Vector3(0.5f, 0.5f, 0.5f);

		public Bounds bounds
		{
			get
			{
				Vector3 h = HalfExtents, min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					var corner = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
					max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
				}
				return new Bounds { min = min, max = max };
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 HalfExtents => size * 0.5f;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 HalfExtents => new Vector3(radius, radius, radius);
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal override Vector3 HalfExtents
		{
			get
			{
				float h = Math.Max(height * 0.5f, radius);
				return new Vector3(direction == 0 ? h : radius, direction == 1 ? h : radius, direction == 2 ? h : radius);
			}
		}
	}

	/// <summary>
	/// This collider is treated as a unit box about center, whereas Unity's MeshCollider takes its
	/// shape from its mesh.
	/// </summary>
	public class MeshCollider : Collider
	{
		public bool convex;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public RigidbodyConstraints constraints;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		/// <summary>
		/// The velocity changes at once in this stub, whereas Unity applies added forces during the
		/// next physics step, so reading velocity right after the call differs from Unity.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}

		/// <summary>
		/// The upwardsModifier is ignored, and distance is measured from the transform's position
		/// rather than from the collider's surface as in Unity.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 dir = transform.position - explosionPosition;
			float falloff = explosionRadius > 0f ? Math.Max(0f, 1f - dir.magnitude / explosionRadius) : 1f;
			AddForce(dir.normalized * (explosionForce * falloff), mode);
		}

		public void MovePosition(Vector3 p) => transform.position = p;

		public void MoveRotation(Quaternion q) => transform.rotation = q;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }

		public GameObject gameObject => collider.gameObject;

		public Transform transform => collider.transform;

		public Rigidbody rigidbody => collider.attachedRigidbody;

		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		public Transform transform => collider?.transform;

		public Rigidbody rigidbody => collider?.attachedRigidbody;

		public Vector3 point { get; internal set; }

		public float distance { get; internal set; }
	}

	public static class Physics
	{
		private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() => touching.Clear();

		private static List<Collider> Active() => Engine.Components().OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();

		/// <summary>Moves the non-kinematic bodies by their velocity, then sends enter messages for pairs that start to overlap.</summary>
		internal static void Step(float dt)
		{
			// Only velocity moves bodies here: useGravity, drag and constraints have no effect,
			// unlike Unity, where gravity and drag act on non-kinematic bodies.
			foreach (var rb in Engine.Components().OfType<Rigidbody>().Where(r => !r.isKinematic && r.gameObject.activeInHierarchy).ToList())
				rb.transform.position += rb.velocity * dt;
			var colliders = Active();
			var bounds = colliders.Select(c => c.bounds).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !bounds[i].Intersects(bounds[j])) continue;
					now.Add((a, b));
					// Only enter messages are sent; Unity also sends Stay and Exit messages, which
					// this stub never delivers.
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Deliver(a, "OnTriggerEnter", b);
						Deliver(b, "OnTriggerEnter", a);
					}
					else
					{
						Vector3 rel = (ra != null ? ra.velocity : Vector3.zero) - (rb != null ? rb.velocity : Vector3.zero);
						Deliver(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = rel });
						Deliver(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = rel });
					}
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		private static void Deliver(Collider to, string message, object arg)
		{
			if (to.destroyed || !to.gameObject.activeInHierarchy) return;
			Engine.SendToObject(to.gameObject, message, arg);
			var rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject) Engine.SendToObject(rb.gameObject, message, arg);
		}

		/// <summary>
		/// The layerMask is ignored and each collider is tested as its world-space box; unlike
		/// Unity, a ray starting inside a box hits it at distance 0.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			hitInfo = default;
			float best = maxDistance;
			bool found = false;
			Vector3 d = direction.normalized;
			foreach (var c in Active())
			{
				var b = c.bounds;
				float near = 0f, far = float.PositiveInfinity;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = origin[axis], v = d[axis], lo = b.min[axis], hi = b.max[axis];
					if (Math.Abs(v) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (miss || near > best) continue;
				best = near;
				found = true;
				hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity) => Raycast(origin, direction, out _, maxDistance);

		/// <summary>A mouse press sends OnMouseDown to the object under the pointer.</summary>
		internal static void MouseDown()
		{
			var cam = Camera.main;
			if (cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit)) Engine.SendToObject(hit.collider.gameObject, "OnMouseDown");
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main => Engine.Components().OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");

		private float Aspect => (float)Screen.width / Screen.height;

		private float TanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360.0);

		/// <summary>A point in camera space at depth z (pinhole), from a screen point.</summary>
		private Vector3 Local(Vector3 screen, float z)
		{
			float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
			return new Vector3(nx * TanHalf * Aspect * z, ny * TanHalf * z, z);
		}

		public Ray ScreenPointToRay(Vector3 screen) => new Ray(transform.position, transform.rotation * Local(screen, 1f));

		public Vector3 ScreenToWorldPoint(Vector3 screen) => transform.TransformPoint0(Local(screen, screen.z));

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float sx = l.x / (l.z * TanHalf * Aspect), sy = l.y / (l.z * TanHalf);
			return new Vector3((sx + 1f) * 0.5f * Screen.width, (sy + 1f) * 0.5f * Screen.height, l.z);
		}
	}

	internal static class TransformExtensions
	{
		/// <summary>A camera-space point to world space, ignoring the camera's scale.</summary>
		internal static Vector3 TransformPoint0(this Transform t, Vector3 local) => t.position + t.rotation * local;
	}
}
