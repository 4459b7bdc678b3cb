// Stand-in for the Unity engine: GradientColorKey (a colour key of a Gradient).
using System;

namespace UnityEngine
{
	/// <summary>A gradient colour (alpha ignored) at a time in 0..1.</summary>
	[Serializable]
	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color col, float time)
		{
			color = col;
			this.time = time;
		}
	}
}
