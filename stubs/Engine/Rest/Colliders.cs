// Stand-in for the Unity engine: colliders (Collider, BoxCollider, SphereCollider)
// reduced to world-space bounds.
using System;

namespace UnityEngine
{
	/// <summary>Base of all colliders: a shape with world bounds, a trigger flag and an owning body.</summary>
	public class Collider : Component
	{
		private static int nextId;
		internal int standInId;

		public Collider()
		{
			standInId = ++nextId;
			Registry<Collider>.Add(this);
		}

		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			standInId = ++nextId;
			Registry<Collider>.Add(this);
		}

		public bool isTrigger { get; set; }

		/// <summary>The nearest Rigidbody on this object or one of its parents, else null.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		/// <summary>The world-space axis-aligned box that encloses the collider.</summary>
		public Bounds bounds
		{
			get { return ComputeBounds(); }
		}

		internal virtual Bounds ComputeBounds()
		{
			return new Bounds(transform.position, new Vector3(0f, 0f, 0f));
		}
	}

	/// <summary>An axis-aligned box in the object's local space.</summary>
	public class BoxCollider : Collider
	{
		private Vector3 m_Size = new Vector3(1f, 1f, 1f);

		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		internal override Bounds ComputeBounds()
		{
			return StandInRest.WorldBox(transform, m_Size);
		}
	}

	/// <summary>A sphere in the object's local space; the radius scales with the largest axis.</summary>
	public class SphereCollider : Collider
	{
		private float m_Radius = 0.5f;

		public float radius { get { return m_Radius; } set { m_Radius = value; } }

		internal override Bounds ComputeBounds()
		{
			Vector3 s = StandInRest.LossyScale(transform);
			float r = m_Radius * MathF.Max(MathF.Abs(s.x), MathF.Max(MathF.Abs(s.y), MathF.Abs(s.z)));
			return new Bounds(transform.position, new Vector3(2f * r, 2f * r, 2f * r));
		}
	}
}
