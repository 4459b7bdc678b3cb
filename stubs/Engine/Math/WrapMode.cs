// Stand-in for the Unity engine: WrapMode (what an animation does past its ends).
namespace UnityEngine
{
	/// <summary>How time past the end (or before the start) of an animation is treated.</summary>
	public enum WrapMode
	{
		/// <summary>Stop at the end.</summary>
		Once = 1,
		Loop = 2,
		PingPong = 4,
		/// <summary>Use the setting from further up (for a state: Once).</summary>
		Default = 0,
		/// <summary>Play to the end and keep sampling the last frame.</summary>
		ClampForever = 8,
		Clamp = 1
	}
}
