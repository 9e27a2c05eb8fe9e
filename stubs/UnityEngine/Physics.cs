// Stand-in for Unity's colliders, Physics.Raycast and Camera: world-aligned boxes, rays from screen points.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// Only this object's own Rigidbody is found; Unity also returns a Rigidbody on a parent
		/// object.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

		// World box from the position and lossy scale (rotation ignored).
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 a = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(s, LocalCenter()), Vector3.Scale(a, LocalSize(a)));
			}
		}
		internal virtual Vector3 LocalCenter() { return Vector3.zero; }
		internal virtual Vector3 LocalSize(Vector3 scale) { return Vector3.one; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 LocalSize(Vector3 scale) { return size; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 LocalSize(Vector3 scale)
		{
			// A sphere keeps its shape: the largest scale axis sets its size.
			float m = Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z)) * radius * 2f;
			return new Vector3(scale.x == 0f ? 0f : m / scale.x, scale.y == 0f ? 0f : m / scale.y, scale.z == 0f ? 0f : m / scale.z);
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 LocalSize(Vector3 scale)
		{
			Vector3 s = Vector3.one * radius * 2f;
			s[direction] = Mathf.Max(height, radius * 2f);
			return s;
		}
	}

	/// <summary>
	/// Nothing here simulates bodies: velocity, gravity and mass move nothing, unlike Unity's
	/// physics.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		public float mass = 1f;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public const int IgnoreRaycastLayer = 4;

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance) { RaycastHit hit; return Raycast(ray, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(new Ray(origin, direction), Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return Raycast(new Ray(origin, direction), distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(new Ray(origin, direction), out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hit, distance, layerMask); }

		// The nearest enabled collider of an active scene object whose box the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (Collider c in EngineHost.LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				if (!c.bounds.IntersectRay(ray, out d) || d > best) continue;
				best = d;
				hit.collider = c;
				hit.distance = d;
				hit.point = ray.GetPoint(d);
				// The normal is always the reverse of the ray, not the normal of the face the ray
				// enters as in Unity.
				hit.normal = -ray.direction;
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;

		// First active camera tagged MainCamera, else the first active camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
				{
					if (!c.enabled) continue;
					if (c.CompareTag("MainCamera")) return c;
					if (first == null) first = c;
				}
				return first;
			}
		}
		/// <summary>
		/// Here the same as main; Unity's Camera.current is the camera being rendered and is null
		/// outside rendering.
		/// </summary>
		public static Camera current { get { return main; } }

		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// The camera-space point through which the screen point passes at distance z in front of the camera.
		Vector3 ViewPoint(Vector3 screen, float z)
		{
			float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
			if (orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, z);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * t * aspect * z, ny * t * z, z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = transform.position + transform.rotation * ViewPoint(position, nearClipPlane);
			Vector3 far = transform.position + transform.rotation * ViewPoint(position, nearClipPlane + 1f);
			return new Ray(near, far - near);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * ViewPoint(position, position.z); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hx, hy;
			if (orthographic) { hy = orthographicSize; hx = hy * aspect; }
			else
			{
				float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * l.z;
				hx = t * aspect; hy = t;
			}
			return new Vector3((l.x / hx + 1f) * 0.5f * Screen.width, (l.y / hy + 1f) * 0.5f * Screen.height, l.z);
		}
	}
}
