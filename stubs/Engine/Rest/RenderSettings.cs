// Stand-in for the Unity engine: RenderSettings (fog), FogMode and
// Gizmos (drawing calls that draw nothing).
namespace UnityEngine
{
	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3
	}

	/// <summary>Scene-wide render settings, kept as values.</summary>
	public static class RenderSettings
	{
		public static bool fog { get; set; }

		public static FogMode fogMode { get; set; }

		public static float fogStartDistance { get; set; }

		public static float fogEndDistance { get; set; }

		static RenderSettings()
		{
			ResetState();
		}

		internal static void ResetState()
		{
			fog = false;
			fogMode = FogMode.ExponentialSquared;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
		}
	}

	/// <summary>Editor drawing aids; they draw nothing here.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
