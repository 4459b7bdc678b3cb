// Stand-in for the Unity engine: Physics (ray casts against collider bounds, the fixed-step
// simulation of bodies, wheels and triggers), RaycastHit, QueryTriggerInteraction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Whether a query hits trigger colliders.</summary>
	public enum QueryTriggerInteraction
	{
		UseGlobal = 0,
		Ignore = 1,
		Collide = 2
	}

	/// <summary>What a ray cast met.</summary>
	public struct RaycastHit
	{
		private Collider m_Collider;

		public Vector3 point { get; set; }

		public float distance { get; set; }

		/// <summary>Position of the hit across the collider's bounds in x and z, each 0..1.</summary>
		public Vector2 textureCoord { get; set; }

		public Collider collider
		{
			get { return m_Collider; }
			internal set { m_Collider = value; }
		}

		/// <summary>The transform of the body that was hit, or of the collider without a body.</summary>
		public Transform transform
		{
			get
			{
				if (m_Collider == null) return null;
				Rigidbody body = m_Collider.attachedRigidbody;
				return body != null ? body.transform : m_Collider.transform;
			}
		}
	}

	/// <summary>
	/// Ray casts against the world bounds of colliders of active objects, and the fixed
	/// step: bodies, wheels that hold their body on the ground, trigger messages. There are no
	/// collisions between bodies.
	/// </summary>
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public const int AllLayers = ~0;

		private static readonly Vector3 defaultGravity = new Vector3(0f, -9.81f, 0f);
		private static Vector3 s_Gravity = defaultGravity;
		private static HashSet<(Collider, Collider)> s_TriggerPairs = NewPairSet();

		public static Vector3 gravity
		{
			get { return s_Gravity; }
			set { s_Gravity = value; }
		}

		internal static void ResetState()
		{
			s_Gravity = defaultGravity;
			s_TriggerPairs = NewPairSet();
		}

		// ---------------------------------------------------------------- ray casts

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			return CastInternal(origin, direction, maxDistance, layerMask, HitsTriggers(queryTriggerInteraction), null, out hitInfo);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			return CastInternal(ray.origin, ray.direction, maxDistance, layerMask, HitsTriggers(queryTriggerInteraction), null, out hitInfo);
		}

		private static bool HitsTriggers(QueryTriggerInteraction q)
		{
			if (q == QueryTriggerInteraction.Ignore) return false;
			if (q == QueryTriggerInteraction.Collide) return true;
			return true;
		}

		/// <summary>
		/// The nearest collider whose bounds the ray enters within maxDistance. Wheel colliders are
		/// not hit; colliders of `skipBody` are skipped; a ray starting inside a collider's bounds
		/// does not hit that collider.
		/// </summary>
		internal static bool CastInternal(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, bool hitTriggers, Rigidbody skipBody, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = StandInRest.Normalized(direction);
			if (dir.x == 0f && dir.y == 0f && dir.z == 0f) return false;
			bool found = false;
			float best = maxDistance;
			foreach (Collider c in Registry<Collider>.Live())
			{
				if (c is WheelCollider) continue;
				if (c.isTrigger && !hitTriggers) continue;
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (skipBody != null && c.attachedRigidbody == skipBody) continue;
				Bounds b = c.bounds;
				float t;
				if (!IntersectBox(origin, dir, b.min, b.max, out t)) continue;
				if (t > best || (found && t == best)) continue;
				best = t;
				found = true;
				Vector3 p = origin + dir * t;
				Vector3 size = b.max - b.min;
				hitInfo = new RaycastHit
				{
					collider = c,
					point = p,
					distance = t,
					textureCoord = new Vector2(
						size.x > 0f ? Clamp01((p.x - b.min.x) / size.x) : 0f,
						size.z > 0f ? Clamp01((p.z - b.min.z) / size.z) : 0f)
				};
			}
			return found;
		}

		private static float Clamp01(float v) { return v < 0f ? 0f : (v > 1f ? 1f : v); }

		/// <summary>Slab test; the entry distance. False when the origin is inside.</summary>
		private static bool IntersectBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter)
		{
			tEnter = 0f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : (i == 1 ? o.y : o.z);
				float di = i == 0 ? d.x : (i == 1 ? d.y : d.z);
				float lo = i == 0 ? min.x : (i == 1 ? min.y : min.z);
				float hi = i == 0 ? max.x : (i == 1 ? max.y : max.z);
				if (di == 0f)
				{
					if (oi < lo || oi > hi) return false;
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0 || tmin < 0f || tmax < 0f) return false;
			tEnter = tmin;
			return true;
		}

		// ---------------------------------------------------------------- the fixed step

		/// <summary>
		/// One fixed step: every non-kinematic body integrates its forces and moves; wheels hold
		/// their body on the ground; triggers send OnTriggerEnter/Stay/Exit.
		/// </summary>
		public static void Simulate(float step)
		{
			if (step <= 0f) return;
			List<Collider> colliders = Registry<Collider>.Live();
			Dictionary<Rigidbody, List<WheelCollider>> wheelsOf = new Dictionary<Rigidbody, List<WheelCollider>>(ReferenceEqualityComparer.Instance);
			foreach (Collider c in colliders)
			{
				WheelCollider wheel = c as WheelCollider;
				if (wheel == null) continue;
				Rigidbody body = wheel.attachedRigidbody;
				if (body == null)
				{
					wheel.ProbeGround(null, 0f);
					continue;
				}
				List<WheelCollider> list;
				if (!wheelsOf.TryGetValue(body, out list)) wheelsOf[body] = list = new List<WheelCollider>();
				list.Add(wheel);
			}

			foreach (Rigidbody body in Registry<Rigidbody>.Live())
			{
				List<WheelCollider> wheels;
				wheelsOf.TryGetValue(body, out wheels);
				body.Step(step, wheels);
			}

			UpdateTriggers(colliders);
		}

		private static void UpdateTriggers(List<Collider> colliders)
		{
			List<Collider> triggers = new List<Collider>();
			List<Collider> solids = new List<Collider>();
			foreach (Collider c in colliders)
			{
				if (c is WheelCollider) continue;
				if (c.isTrigger) triggers.Add(c);
				solids.Add(c);
			}

			HashSet<(Collider, Collider)> now = NewPairSet();
			foreach (Collider t in triggers)
			{
				Rigidbody tb = t.attachedRigidbody;
				Bounds tBounds = t.bounds;
				foreach (Collider other in solids)
				{
					if ((object)other == t) continue;
					Rigidbody ob = other.attachedRigidbody;
					// As in the engine, at least one of the two needs a body, and parts of one body ignore each other.
					if (tb == null && ob == null) continue;
					if (tb != null && (object)tb == ob) continue;
					if (!Overlap(tBounds, other.bounds)) continue;
					now.Add(t.standInId < other.standInId ? (t, other) : (other, t));
				}
			}

			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			List<(Collider, Collider)> stayed = new List<(Collider, Collider)>();
			List<(Collider, Collider)> exited = new List<(Collider, Collider)>();
			foreach (var pair in now)
			{
				if (s_TriggerPairs.Contains(pair)) stayed.Add(pair); else entered.Add(pair);
			}
			foreach (var pair in s_TriggerPairs)
			{
				if (now.Contains(pair)) continue;
				// A pair whose collider was destroyed or deactivated leaves without a message.
				if (StandInRest.IsLive(pair.Item1) && StandInRest.IsLive(pair.Item2)) exited.Add(pair);
			}
			s_TriggerPairs = now;

			foreach (var pair in exited) SendPair(pair, "OnTriggerExit");
			foreach (var pair in entered) SendPair(pair, "OnTriggerEnter");
			foreach (var pair in stayed) SendPair(pair, "OnTriggerStay");
		}

		/// <summary>Pairs compared by reference (a destroyed collider still finds its pair).</summary>
		private static HashSet<(Collider, Collider)> NewPairSet()
		{
			return new HashSet<(Collider, Collider)>(PairComparer.Instance);
		}

		private sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
		{
			internal static readonly PairComparer Instance = new PairComparer();

			public bool Equals((Collider, Collider) a, (Collider, Collider) b)
			{
				return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2);
			}

			public int GetHashCode((Collider, Collider) p)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item1) * 31 + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item2);
			}
		}

		private static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x <= bmax.x && amax.x >= bmin.x
				&& amin.y <= bmax.y && amax.y >= bmin.y
				&& amin.z <= bmax.z && amax.z >= bmin.z;
		}

		private static void SendPair((Collider, Collider) pair, string message)
		{
			Send(pair.Item1, message, pair.Item2);
			Send(pair.Item2, message, pair.Item1);
		}

		/// <summary>The message goes to the collider's object and, if different, to its body's object.</summary>
		private static void Send(Collider self, string message, Collider other)
		{
			if (!StandInRest.IsLive(self)) return;
			GameObject go = self.gameObject;
			go.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != go && body.gameObject.activeInHierarchy)
				body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}
	}
}
