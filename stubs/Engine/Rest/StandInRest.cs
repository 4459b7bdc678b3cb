// Stand-in for the Unity engine: engine-side bookkeeping of the rendering, physics and media part
// (registries of live colliders, bodies and cameras, primitive parts, reset between runs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Statics of the rest of the stand-in, and the parts GameObject.CreatePrimitive adds.</summary>
	internal static class StandInRest
	{
		/// <summary>Resets every static of this part: registries, render settings, physics settings, the sky.</summary>
		internal static void Reset()
		{
			Renderer.UnloadUnusedInstances();
			Registry<Collider>.Clear();
			Registry<Rigidbody>.Clear();
			Registry<Camera>.Clear();
			Physics.ResetState();
			RenderSettings.ResetState();
			Gizmos.color = new Color(1f, 1f, 1f, 1f);
			Shader.ResetState();
			TOD_Sky.Instance = null;
		}

		/// <summary>Adds the mesh, renderer and collider a primitive of this type carries.</summary>
		internal static void AddPrimitiveParts(GameObject go, PrimitiveType type)
		{
			MeshFilter filter = go.AddComponent<MeshFilter>();
			filter.sharedMesh = type == PrimitiveType.Sphere ? Mesh.CreateSphere() : Mesh.CreateCube();
			filter.sharedMesh.name = type.ToString();
			MeshRenderer renderer = go.AddComponent<MeshRenderer>();
			renderer.sharedMaterial = new Material(Shader.Find("Standard")) { name = "Default-Material" };
			switch (type)
			{
				case PrimitiveType.Sphere:
					go.AddComponent<SphereCollider>();
					break;
				case PrimitiveType.Cube:
					go.AddComponent<BoxCollider>();
					break;
				default:
					// The other shapes get a box of their unit extent.
					go.AddComponent<BoxCollider>();
					break;
			}
		}

		/// <summary>True while the component exists and its object is active in the hierarchy.</summary>
		internal static bool IsLive(Component c)
		{
			return c != null && c.gameObject != null && c.gameObject.activeInHierarchy;
		}

		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		internal static Vector3 Normalized(Vector3 v)
		{
			float m = MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return m > 1e-12f ? new Vector3(v.x / m, v.y / m, v.z / m) : new Vector3(0f, 0f, 0f);
		}

		/// <summary>Product of the local scales up the parent chain (rotation ignored).</summary>
		internal static Vector3 LossyScale(Transform t)
		{
			Vector3 s = new Vector3(1f, 1f, 1f);
			for (Transform p = t; p != null; p = p.parent)
			{
				Vector3 l = p.localScale;
				s = new Vector3(s.x * l.x, s.y * l.y, s.z * l.z);
			}
			return s;
		}

		/// <summary>World AABB of a local box of that size centred on the transform.</summary>
		internal static Bounds WorldBox(Transform t, Vector3 size)
		{
			Vector3 h = size * 0.5f;
			Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
			Vector3 max = new Vector3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3(
					(i & 1) == 0 ? -h.x : h.x,
					(i & 2) == 0 ? -h.y : h.y,
					(i & 4) == 0 ? -h.z : h.z);
				Vector3 w = t.TransformPoint(corner);
				min = new Vector3(MathF.Min(min.x, w.x), MathF.Min(min.y, w.y), MathF.Min(min.z, w.z));
				max = new Vector3(MathF.Max(max.x, w.x), MathF.Max(max.y, w.y), MathF.Max(max.z, w.z));
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}

	/// <summary>Every created component of one kind; dead (destroyed) entries are dropped when listed.</summary>
	internal static class Registry<T> where T : Component
	{
		private static readonly List<T> items = new List<T>();
		private static readonly HashSet<object> known = new HashSet<object>(ReferenceEqualityComparer.Instance);

		internal static void Add(T item)
		{
			if (known.Add(item)) items.Add(item);
		}

		internal static void Clear()
		{
			items.Clear();
			known.Clear();
		}

		/// <summary>The registered components that still exist and whose object is active, in creation order.</summary>
		internal static List<T> Live()
		{
			List<T> result = new List<T>(items.Count);
			int kept = 0;
			for (int i = 0; i < items.Count; i++)
			{
				T item = items[i];
				if (Object.IsNullOrDestroyed(item)) { known.Remove(item); continue; }
				items[kept++] = item;
				if (StandInRest.IsLive(item)) result.Add(item);
			}
			items.RemoveRange(kept, items.Count - kept);
			return result;
		}
	}

	/// <summary>The built-in primitive shapes of GameObject.CreatePrimitive.</summary>
	public enum PrimitiveType
	{
		Sphere = 0,
		Capsule = 1,
		Cylinder = 2,
		Cube = 3,
		Plane = 4,
		Quad = 5
	}
}
