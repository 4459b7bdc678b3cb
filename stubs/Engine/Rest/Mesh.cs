// Stand-in for the Unity engine: Mesh (vertices, triangles) and MeshFilter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Mesh data kept as arrays; the getters return copies as in the engine.</summary>
	public sealed class Mesh : Object
	{
		private Vector3[] m_Vertices = new Vector3[0];
		private int[] m_Triangles = new int[0];

		public Mesh()
		{
			name = string.Empty;
		}

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}

		public int[] triangles
		{
			get { return (int[])m_Triangles.Clone(); }
			set { m_Triangles = value != null ? (int[])value.Clone() : new int[0]; }
		}

		/// <summary>A copy with its own arrays (MeshFilter.mesh).</summary>
		internal Mesh Copy()
		{
			Mesh copy = new Mesh();
			copy.name = name;
			copy.m_Vertices = (Vector3[])m_Vertices.Clone();
			copy.m_Triangles = (int[])m_Triangles.Clone();
			return copy;
		}

		/// <summary>A unit cube centred on the origin: 8 vertices, 12 triangles.</summary>
		internal static Mesh CreateCube()
		{
			Mesh mesh = new Mesh();
			List<Vector3> v = new List<Vector3>();
			for (int i = 0; i < 8; i++)
				v.Add(new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f));
			mesh.vertices = v.ToArray();
			mesh.triangles = new int[]
			{
				0, 2, 1, 1, 2, 3, // -z
				4, 5, 6, 5, 7, 6, // +z
				0, 1, 4, 1, 5, 4, // -y
				2, 6, 3, 3, 6, 7, // +y
				0, 4, 2, 2, 4, 6, // -x
				1, 3, 5, 3, 7, 5  // +x
			};
			return mesh;
		}

		/// <summary>A sphere of radius 0.5 (latitude/longitude grid).</summary>
		internal static Mesh CreateSphere()
		{
			const int rings = 8, segments = 12;
			Mesh mesh = new Mesh();
			List<Vector3> v = new List<Vector3>();
			List<int> t = new List<int>();
			for (int r = 0; r <= rings; r++)
			{
				float phi = MathF.PI * r / rings;
				for (int s = 0; s <= segments; s++)
				{
					float theta = 2f * MathF.PI * s / segments;
					v.Add(new Vector3(0.5f * MathF.Sin(phi) * MathF.Cos(theta), 0.5f * MathF.Cos(phi), 0.5f * MathF.Sin(phi) * MathF.Sin(theta)));
				}
			}
			for (int r = 0; r < rings; r++)
			{
				for (int s = 0; s < segments; s++)
				{
					int a = r * (segments + 1) + s, b = a + segments + 1;
					t.Add(a); t.Add(a + 1); t.Add(b);
					t.Add(a + 1); t.Add(b + 1); t.Add(b);
				}
			}
			mesh.vertices = v.ToArray();
			mesh.triangles = t.ToArray();
			return mesh;
		}
	}

	/// <summary>Holds the mesh of an object. `mesh` gives the filter its own copy on first use.</summary>
	public sealed class MeshFilter : Component
	{
		private Mesh m_Mesh;
		private bool m_Owned;

		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_Owned = false;
		}

		public Mesh sharedMesh
		{
			get { return m_Mesh; }
			set { m_Mesh = value; m_Owned = false; }
		}

		public Mesh mesh
		{
			get
			{
				if (m_Mesh != null && !m_Owned)
				{
					Mesh copy = m_Mesh.Copy();
					copy.name = m_Mesh.name + " Instance";
					m_Mesh = copy;
					m_Owned = true;
				}
				return m_Mesh;
			}
			set { m_Mesh = value; m_Owned = true; }
		}
	}
}
