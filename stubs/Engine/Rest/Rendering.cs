// Stand-in for the Unity engine: Renderer, MeshRenderer, SkinnedMeshRenderer, Material, Shader and
// UnityEngine.Rendering.ShadowCastingMode. Nothing is drawn; materials keep named properties.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1,
		TwoSided = 2,
		ShadowsOnly = 3
	}
}

namespace UnityEngine
{
	/// <summary>A shader, known by name only.</summary>
	public sealed class Shader : Object
	{
		private static Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		private Shader() { }

		/// <summary>The shader of that name (one object per name).</summary>
		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader shader;
			if (!s_Shaders.TryGetValue(name, out shader) || shader == null)
			{
				shader = new Shader();
				shader.name = name;
				s_Shaders[name] = shader;
			}
			return shader;
		}

		internal static void ResetState()
		{
			s_Shaders = new Dictionary<string, Shader>();
		}
	}

	/// <summary>A material: a shader and named float, colour and texture properties.</summary>
	public class Material : Object
	{
		private Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		private Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		private Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = string.Empty;
		}

		/// <summary>A copy of the material with all its properties.</summary>
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			m_Floats = new Dictionary<string, float>(source.m_Floats);
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
		}

		public Shader shader { get; set; }

		/// <summary>The _Color property (white when unset).</summary>
		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetFloat(string name, float value) { m_Floats[name] = value; }

		public float GetFloat(string name) { float v; return m_Floats.TryGetValue(name, out v) ? v : 0f; }

		public void SetColor(string name, Color value) { m_Colors[name] = value; }

		/// <summary>The colour, or white when unset.</summary>
		public Color GetColor(string name)
		{
			Color c;
			return m_Colors.TryGetValue(name, out c) ? c : new Color(1f, 1f, 1f, 1f);
		}

		public void SetTexture(string name, Texture value) { m_Textures[name] = value; }

		public Texture GetTexture(string name) { Texture t; return m_Textures.TryGetValue(name, out t) ? t : null; }

	}

	/// <summary>
	/// Draws nothing. `material`/`materials` give the renderer its own copies of its shared
	/// materials (named "… (Instance)") on first use; `shared…` give the assigned ones. A scene load
	/// unloads the copies of destroyed renderers, as the engine unloads unused assets.
	/// </summary>
	public class Renderer : Component
	{
		private static readonly List<Renderer> s_WithInstances = new List<Renderer>();
		private Material[] m_Materials = new Material[0];
		private bool[] m_Owned = new bool[0];
		private bool m_Enabled = true;

		internal static void UnloadUnusedInstances()
		{
			foreach (Renderer renderer in s_WithInstances.ToArray())
			{
				if (!renderer.m_Destroyed) continue;
				for (int i = 0; i < renderer.m_Materials.Length; i++)
					if (renderer.m_Owned[i] && (object)renderer.m_Materials[i] != null) renderer.m_Materials[i].m_Destroyed = true;
				s_WithInstances.Remove(renderer);
			}
		}

		/// <summary>A copy shares its source's materials until it makes its own.</summary>
		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_Materials = (Material[])m_Materials.Clone();
			m_Owned = new bool[m_Materials.Length];
		}

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;

		public bool receiveShadows { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0) { m_Materials = new Material[1]; m_Owned = new bool[1]; }
				m_Materials[0] = value;
				m_Owned[0] = false;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set
			{
				m_Materials = value != null ? (Material[])value.Clone() : new Material[0];
				m_Owned = new bool[m_Materials.Length];
			}
		}

		/// <summary>This renderer's own copy of its first material (made on first use).</summary>
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0 || m_Materials[0] == null) return null;
				MakeOwn(0);
				return m_Materials[0];
			}
			set { sharedMaterial = value; }
		}

		/// <summary>This renderer's own copies of all its materials (made on first use).</summary>
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < m_Materials.Length; i++)
					if (m_Materials[i] != null) MakeOwn(i);
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; }
		}

		private void MakeOwn(int i)
		{
			if (m_Owned[i]) return;
			Material copy = new Material(m_Materials[i]);
			copy.name = m_Materials[i].name + " (Instance)";
			m_Materials[i] = copy;
			m_Owned[i] = true;
			if (!s_WithInstances.Contains(this)) s_WithInstances.Add(this);
		}
	}

	/// <summary>Draws the mesh of the object's MeshFilter.</summary>
	public class MeshRenderer : Renderer
	{
	}

	/// <summary>Draws a skinned mesh.</summary>
	public class SkinnedMeshRenderer : Renderer
	{
	}
}
