// Stand-in for the Unity engine: GradientMode (how a Gradient goes from key to key).
namespace UnityEngine
{
	/// <summary>Blend: colours mix linearly between keys. Fixed: each key's colour holds up to its time.</summary>
	public enum GradientMode
	{
		Blend = 0,
		Fixed = 1
	}
}
