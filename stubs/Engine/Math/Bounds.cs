// Stand-in for the Unity engine: Bounds (axis-aligned bounding box).
using System;

namespace UnityEngine
{
	/// <summary>An axis-aligned box given by its centre and its extents (half the size).</summary>
	[Serializable]
	public struct Bounds : IEquatable<Bounds>
	{
		private Vector3 m_Center;
		private Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
		public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
		public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max)
		{
			m_Extents = (max - min) * 0.5f;
			m_Center = min + m_Extents;
		}

		/// <summary>True when the point is inside the box or on its faces.</summary>
		public bool Contains(Vector3 point)
		{
			Vector3 lo = min, hi = max;
			return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
		}

		/// <summary>Grows the box to take in the point.</summary>
		public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }

		/// <summary>Grows the box to take in the other box.</summary>
		public void Encapsulate(Bounds bounds)
		{
			Encapsulate(bounds.center - bounds.extents);
			Encapsulate(bounds.center + bounds.extents);
		}

		public bool IntersectRay(Ray ray)
		{
			float distance;
			return IntersectRay(ray, out distance);
		}

		/// <summary>
		/// Slab test. True when the ray meets the box at or ahead of its origin; distance is where the ray enters
		/// the box, negative when the origin is inside it (0 when there is no hit).
		/// </summary>
		public bool IntersectRay(Ray ray, out float distance)
		{
			Vector3 o = ray.origin, d = ray.direction, lo = min, hi = max;
			double tNear = double.NegativeInfinity, tFar = double.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				double oi = o[i], di = d[i], l = lo[i], h = hi[i];
				if (Math.Abs(di) < 1E-12)
				{
					if (oi < l || oi > h)
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				double t1 = (l - oi) / di, t2 = (h - oi) / di;
				if (t1 > t2) { double t = t1; t1 = t2; t2 = t; }
				if (t1 > tNear) tNear = t1;
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar)
				{
					distance = 0f;
					return false;
				}
			}
			if (tFar < 0.0)
			{
				distance = 0f;
				return false;
			}
			distance = (float)tNear;
			return true;
		}

		public static bool operator ==(Bounds lhs, Bounds rhs) { return lhs.center == rhs.center && lhs.extents == rhs.extents; }
		public static bool operator !=(Bounds lhs, Bounds rhs) { return !(lhs == rhs); }

		public bool Equals(Bounds other) { return m_Center.Equals(other.m_Center) && m_Extents.Equals(other.m_Extents); }
		public override bool Equals(object other) { return other is Bounds b && Equals(b); }
		public override int GetHashCode() { return m_Center.GetHashCode() ^ (m_Extents.GetHashCode() << 2); }

		public override string ToString() { return "Center: " + m_Center + ", Extents: " + m_Extents; }
	}
}
