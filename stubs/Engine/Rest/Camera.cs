// Stand-in for the Unity engine: Camera (projection between world and screen, Camera.main).
// Nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A camera over the whole screen. WorldToScreenPoint projects with the vertical fieldOfView
	/// (or orthographicSize) and the Screen size; z is the depth along the camera's forward.
	/// </summary>
	public class Camera : Behaviour
	{
		private float[] m_LayerCullDistances = new float[32];
		private float m_Aspect = -1f;

		public Camera()
		{
			Registry<Camera>.Add(this);
		}

		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_LayerCullDistances = (float[])m_LayerCullDistances.Clone();
			Registry<Camera>.Add(this);
		}

		public float fieldOfView { get; set; } = 60f;

		public float farClipPlane { get; set; } = 1000f;

		public bool orthographic { get; set; }

		public float orthographicSize { get; set; } = 5f;

		public int cullingMask { get; set; } = -1;

		/// <summary>Per-layer cull distances (0 = the far plane); the getter returns a copy.</summary>
		public float[] layerCullDistances
		{
			get { return (float[])m_LayerCullDistances.Clone(); }
			set
			{
				if (value == null || value.Length != 32) throw new ArgumentException("Array needs to contain exactly 32 floats for layerCullDistances.");
				m_LayerCullDistances = (float[])value.Clone();
			}
		}

		public int pixelWidth { get { return Screen.width; } }

		public int pixelHeight { get { return Screen.height; } }

		/// <summary>Width / height of the screen unless set.</summary>
		public float aspect
		{
			get
			{
				if (m_Aspect > 0f) return m_Aspect;
				return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
			}
			set { m_Aspect = value; }
		}

		/// <summary>The enabled camera on an active object tagged "MainCamera", else the first enabled one.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Registry<Camera>.Live())
				{
					if (!c.enabled) continue;
					if (c.gameObject.CompareTag("MainCamera")) return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		/// <summary>The point in the camera's axes (x right, y up, z forward), scale ignored.</summary>
		private Vector3 ToCameraSpace(Vector3 world)
		{
			Transform t = transform;
			Vector3 d = world - t.position;
			return new Vector3(StandInRest.Dot(d, t.right), StandInRest.Dot(d, t.up), StandInRest.Dot(d, t.forward));
		}

		/// <summary>Viewport position (0..1 across the screen) and depth.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = ToCameraSpace(position);
			float nx, ny;
			if (orthographic)
			{
				nx = p.x / (orthographicSize * aspect);
				ny = p.y / orthographicSize;
			}
			else
			{
				float f = 1f / MathF.Tan(fieldOfView * 0.5f * MathF.PI / 180f);
				if (p.z == 0f) return new Vector3(0.5f, 0.5f, 0f);
				nx = p.x * f / aspect / p.z;
				ny = p.y * f / p.z;
			}
			return new Vector3((nx + 1f) * 0.5f, (ny + 1f) * 0.5f, p.z);
		}

		/// <summary>Screen position in pixels (0,0 bottom left) and depth along forward.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}
	}
}
