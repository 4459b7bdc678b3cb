// Stand-in for the Unity engine: Camera (projection between world and screen, Camera.main) and
// CameraClearFlags. Nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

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

		public float nearClipPlane { get; set; } = 0.3f;

		public float farClipPlane { get; set; } = 1000f;

		public bool orthographic { get; set; }

		public float orthographicSize { get; set; } = 5f;

		public int cullingMask { get; set; } = -1;

		public float depth { get; set; }

		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);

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

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Camera c in Registry<Camera>.Live())
					if (c.enabled) list.Add(c);
				return list.ToArray();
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

		/// <summary>The ray from the camera through a screen pixel, starting on the near plane.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Transform t = transform;
			float nx = pixelWidth > 0 ? position.x / pixelWidth * 2f - 1f : 0f;
			float ny = pixelHeight > 0 ? position.y / pixelHeight * 2f - 1f : 0f;
			if (orthographic)
			{
				Vector3 o = t.position + t.right * (nx * orthographicSize * aspect) + t.up * (ny * orthographicSize) + t.forward * nearClipPlane;
				return new Ray(o, t.forward);
			}
			float tan = MathF.Tan(fieldOfView * 0.5f * MathF.PI / 180f);
			Vector3 dir = t.forward + t.right * (nx * tan * aspect) + t.up * (ny * tan);
			Vector3 origin = t.position + dir * nearClipPlane;
			return new Ray(origin, StandInRest.Normalized(dir));
		}
	}
}
