// Stand-in for Unity's physics (not the real physics engine): sphere and box colliders for raycasts and overlap messages, rigidbodies that move by velocity and gravity.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>
	/// Only point, distance and collider are filled in this stub. Unity's RaycastHit also gives
	/// normal, rigidbody and other fields, which do not exist here.
	/// </summary>
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	/// <summary>
	/// This is an empty message argument in this stub. Unity's Collision carries contacts, relative
	/// velocity and the other collider, none of which exist here.
	/// </summary>
	public class Collision
	{
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;

		// Whether the collider takes part in raycasts and contacts now.
		internal bool engine_live()
		{
			return this != null && enabled && gameObject.activeInHierarchy;
		}

		// The rigidbody on this object or the nearest parent.
		internal Rigidbody engine_body()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Rigidbody body = t.GetComponent<Rigidbody>();
				if (body != null)
				{
					return body;
				}
			}
			return null;
		}

		// World scale: the product of the local scales up the hierarchy.
		internal Vector3 engine_scale()
		{
			Vector3 s = new Vector3(1f, 1f, 1f);
			for (Transform t = transform; t != null; t = t.parent)
			{
				Vector3 l = t.localScale;
				s = new Vector3(s.x * MathF.Abs(l.x), s.y * MathF.Abs(l.y), s.z * MathF.Abs(l.z));
			}
			return s;
		}

		internal Vector3 engine_world_center(Vector3 center)
		{
			Vector3 s = engine_scale();
			return transform.position + transform.rotation * new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
		}

		internal static Quaternion inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		internal static float axis_of(Vector3 v, int i)
		{
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}

		// Distance along a unit ray to the surface when the ray enters the collider from outside.
		internal virtual bool engine_ray(Vector3 origin, Vector3 dir, out float distance)
		{
			distance = 0f;
			return false;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal Vector3 engine_center() { return engine_world_center(center); }

		internal float engine_radius()
		{
			Vector3 s = engine_scale();
			return radius * MathF.Max(s.x, MathF.Max(s.y, s.z));
		}

		internal override bool engine_ray(Vector3 origin, Vector3 dir, out float distance)
		{
			distance = 0f;
			Vector3 c = engine_center();
			float r = engine_radius();
			Vector3 oc = origin - c;
			float b = Vector3.Dot(oc, dir);
			float k = Vector3.Dot(oc, oc) - r * r;
			if (k <= 0f)
			{
				return false;
			}
			float disc = b * b - k;
			if (disc < 0f || b > 0f)
			{
				return false;
			}
			distance = -b - MathF.Sqrt(disc);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal Vector3 engine_center() { return engine_world_center(center); }

		internal Vector3 engine_half()
		{
			Vector3 s = engine_scale();
			return new Vector3(MathF.Abs(size.x * s.x), MathF.Abs(size.y * s.y), MathF.Abs(size.z * s.z)) * 0.5f;
		}

		// Half extents of the world axis-aligned box around the rotated box.
		internal Vector3 engine_aabb_half()
		{
			Vector3 h = engine_half();
			Quaternion q = transform.rotation;
			Vector3 ax = q * new Vector3(h.x, 0f, 0f);
			Vector3 ay = q * new Vector3(0f, h.y, 0f);
			Vector3 az = q * new Vector3(0f, 0f, h.z);
			return new Vector3(
				MathF.Abs(ax.x) + MathF.Abs(ay.x) + MathF.Abs(az.x),
				MathF.Abs(ax.y) + MathF.Abs(ay.y) + MathF.Abs(az.y),
				MathF.Abs(ax.z) + MathF.Abs(ay.z) + MathF.Abs(az.z));
		}

		internal override bool engine_ray(Vector3 origin, Vector3 dir, out float distance)
		{
			distance = 0f;
			Quaternion inv = inverse(transform.rotation);
			Vector3 o = inv * (origin - engine_center());
			Vector3 d = inv * dir;
			Vector3 h = engine_half();
			float t_min = float.NegativeInfinity;
			float t_max = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float oi = axis_of(o, i), di = axis_of(d, i), hi = axis_of(h, i);
				if (MathF.Abs(di) < 1e-8f)
				{
					if (oi < -hi || oi > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (-hi - oi) / di;
				float t2 = (hi - oi) / di;
				if (t1 > t2)
				{
					float t = t1; t1 = t2; t2 = t;
				}
				if (t1 > t_min)
				{
					t_min = t1;
					axis = i;
				}
				t_max = MathF.Min(t_max, t2);
			}
			if (axis < 0 || t_min > t_max || t_min < 0f)
			{
				return false;
			}
			distance = t_min;
			return true;
		}
	}

	// Only a component here: never hit and never touches.
	public class MeshCollider : Collider
	{
	}

	/// <summary>
	/// Bodies here only fall and drift by velocity. Unlike Unity, no contact is ever resolved, so
	/// they pass through colliders and each other, and there is no drag, angular motion or
	/// sleeping.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
			{
				return;
			}
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * dt; break;
				case ForceMode.Acceleration: velocity += force * dt; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			AddForce(transform.rotation * force, mode);
		}

		internal override void engine_fixed_update()
		{
			if (isKinematic)
			{
				return;
			}
			float dt = Time.fixedDeltaTime;
			if (useGravity)
			{
				velocity += Physics.gravity * dt;
			}
			transform.position += velocity * dt;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// Overlapping pairs seen in the last step, so a message goes only when a pair starts to touch.
		static HashSet<Pair> touching = new HashSet<Pair>();

		// Nearest enabled sphere or box collider of an active scene object along the ray, triggers included.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			if (direction == Vector3.zero)
			{
				return false;
			}
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (Collider c in live_colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
				{
					continue;
				}
				float distance;
				if (c.engine_ray(origin, dir, out distance) && distance <= maxDistance && (!found || distance < hitInfo.distance))
				{
					found = true;
					hitInfo.collider = c;
					hitInfo.distance = distance;
					hitInfo.point = origin + dir * distance;
				}
			}
			return found;
		}

		// CORE calls it after each fixed step: OnTriggerEnter / OnCollisionEnter for pairs that started to touch.
		internal static void engine_step()
		{
			List<Collider> all = live_colliders();
			HashSet<Pair> now = new HashSet<Pair>();
			List<Pair> started = new List<Pair>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !overlap(a, b))
					{
						continue;
					}
					Rigidbody ra = a.engine_body(), rb = b.engine_body();
					if (ra != null && ra == rb)
					{
						continue;
					}
					Pair p = new Pair(a, b);
					now.Add(p);
					if (!touching.Contains(p))
					{
						started.Add(p);
					}
				}
			}
			touching = now;
			foreach (Pair p in started)
			{
				Collider a = p.a, b = p.b;
				// A trigger pair fires here even when neither collider has a rigidbody, unlike
				// Unity, which sends trigger messages only if at least one side has one.
				if (a.isTrigger || b.isTrigger)
				{
					send(a, "OnTriggerEnter", b);
					send(b, "OnTriggerEnter", a);
				}
				else
				{
					Rigidbody ra = a.engine_body(), rb = b.engine_body();
					// One body of any kind is enough here, so a kinematic body touching a static
					// collider gets OnCollisionEnter, which Unity does not send.
					if (ra == null && rb == null)
					{
						continue;
					}
					send(a, "OnCollisionEnter", new Collision());
					send(b, "OnCollisionEnter", new Collision());
				}
			}
		}

		static void send(Collider to, string message, object arg)
		{
			if (to.engine_live())
			{
				to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			}
		}

		static List<Collider> live_colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = o as Collider;
				if (c != null && !(c is MeshCollider) && c.engine_live())
				{
					list.Add(c);
				}
			}
			return list;
		}

		static bool overlap(Collider a, Collider b)
		{
			SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
			BoxCollider ba = a as BoxCollider, bb = b as BoxCollider;
			if (sa != null && sb != null)
			{
				float r = sa.engine_radius() + sb.engine_radius();
				return (sa.engine_center() - sb.engine_center()).magnitude <= r;
			}
			if (sa != null && bb != null)
			{
				return sphere_box(sa, bb);
			}
			if (ba != null && sb != null)
			{
				return sphere_box(sb, ba);
			}
			// Boxes are compared by their world axis-aligned bounds, unlike Unity's exact test of
			// the rotated boxes, so rotated boxes near a corner can be reported as touching when
			// Unity would not.
			if (ba != null && bb != null)
			{
				Vector3 d = ba.engine_center() - bb.engine_center();
				Vector3 ha = ba.engine_aabb_half(), hb = bb.engine_aabb_half();
				return MathF.Abs(d.x) <= ha.x + hb.x && MathF.Abs(d.y) <= ha.y + hb.y && MathF.Abs(d.z) <= ha.z + hb.z;
			}
			return false;
		}

		// The sphere's centre in the box's space, clamped to the box: the nearest box point.
		static bool sphere_box(SphereCollider s, BoxCollider b)
		{
			Vector3 local = Collider.inverse(b.transform.rotation) * (s.engine_center() - b.engine_center());
			Vector3 h = b.engine_half();
			Vector3 nearest = new Vector3(Math.Clamp(local.x, -h.x, h.x), Math.Clamp(local.y, -h.y, h.y), Math.Clamp(local.z, -h.z, h.z));
			float r = s.engine_radius();
			return (local - nearest).magnitude <= r;
		}

		// Two colliders by reference, in either order.
		struct Pair : IEquatable<Pair>
		{
			public Collider a, b;

			public Pair(Collider a, Collider b) { this.a = a; this.b = b; }

			public bool Equals(Pair o)
			{
				return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
			}

			public override int GetHashCode()
			{
				return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b);
			}
		}
	}
}
