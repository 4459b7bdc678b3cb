// Stand-in for the Unity engine: Random (the engine's static random number source).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Static random numbers: Range(int, int) leaves out max, Range(float, float) and value include both ends.
	/// Backed by System.Random.
	/// </summary>
	public static class Random
	{
		private static System.Random rng = new System.Random();

		/// <summary>Host hook (not engine API): a fixed seed, so that a reset world replays the same numbers.</summary>
		internal static void Reset() { rng = new System.Random(0); }

		/// <summary>A float in 0..1, both ends included.</summary>
		public static float value { get { return rng.Next(0, 0x1000001) / (float)0x1000000; } }

		/// <summary>min..max, both included (max may be below min).</summary>
		public static float Range(float minInclusive, float maxInclusive)
		{
			float t = value;
			return minInclusive + (maxInclusive - minInclusive) * t;
		}

		/// <summary>min..max-1; when max is below min, a value in (max, min]; min when they are equal.</summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (maxExclusive > minInclusive)
				return (int)(minInclusive + (long)(rng.NextDouble() * ((long)maxExclusive - minInclusive)));
			if (maxExclusive < minInclusive)
				return (int)(minInclusive - (long)(rng.NextDouble() * ((long)minInclusive - maxExclusive)));
			return minInclusive;
		}
	}
}
