// Stand-in for the Unity engine: Light, LightType. Lights light nothing; their
// settings are kept.
namespace UnityEngine
{
	public enum LightType
	{
		Spot = 0,
		Directional = 1,
		Point = 2,
		Area = 3
	}

	/// <summary>A light's settings.</summary>
	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;

		public float intensity { get; set; } = 1f;

		public float range { get; set; } = 10f;
	}
}
