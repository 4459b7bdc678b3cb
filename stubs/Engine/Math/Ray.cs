// Stand-in for the Unity engine: Ray (origin and unit direction).
using System;

namespace UnityEngine
{
	/// <summary>A half-line from origin along direction; the direction is always kept normalised.</summary>
	[Serializable]
	public struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

		public override string ToString() { return "Origin: " + m_Origin + ", Dir: " + m_Direction; }
	}
}
