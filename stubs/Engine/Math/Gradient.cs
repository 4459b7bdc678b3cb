// Stand-in for the Unity engine: Gradient (colour over 0..1 from colour keys and alpha keys).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Colour over a 0..1 range: colour keys give RGB, alpha keys give A, each sorted by time. A new gradient is
	/// opaque white (keys at 0 and 1).
	/// </summary>
	[Serializable]
	public class Gradient
	{
		private GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		private GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		public GradientMode mode = GradientMode.Blend;

		/// <summary>A copy of the colour keys; setting replaces them (sorted by time).</summary>
		public GradientColorKey[] colorKeys
		{
			get { return (GradientColorKey[])m_ColorKeys.Clone(); }
			set
			{
				GradientColorKey[] keys = (GradientColorKey[])(value ?? new GradientColorKey[0]).Clone();
				Array.Sort(keys, (a, b) => a.time.CompareTo(b.time));
				m_ColorKeys = keys;
			}
		}

		/// <summary>A copy of the alpha keys; setting replaces them (sorted by time).</summary>
		public GradientAlphaKey[] alphaKeys
		{
			get { return (GradientAlphaKey[])m_AlphaKeys.Clone(); }
			set
			{
				GradientAlphaKey[] keys = (GradientAlphaKey[])(value ?? new GradientAlphaKey[0]).Clone();
				Array.Sort(keys, (a, b) => a.time.CompareTo(b.time));
				m_AlphaKeys = keys;
			}
		}

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = colorKeys;
			this.alphaKeys = alphaKeys;
		}

		/// <summary>The colour at time (clamped to 0..1).</summary>
		public Color Evaluate(float time)
		{
			time = Mathf.Clamp01(time);
			int nc = m_ColorKeys.Length, na = m_AlphaKeys.Length;
			float[] ct = new float[nc], at = new float[na];
			for (int i = 0; i < nc; i++) ct[i] = m_ColorKeys[i].time;
			for (int i = 0; i < na; i++) at[i] = m_AlphaKeys[i].time;

			Color c = Color.white;
			int i0, i1;
			float f;
			if (Locate(ct, time, out i0, out i1, out f))
				c = Color.LerpUnclamped(m_ColorKeys[i0].color, m_ColorKeys[i1].color, f);
			float alpha = 1f;
			if (Locate(at, time, out i0, out i1, out f))
				alpha = m_AlphaKeys[i0].alpha + (m_AlphaKeys[i1].alpha - m_AlphaKeys[i0].alpha) * f;
			c.a = alpha;
			return c;
		}

		/// <summary>Finds the two keys around time and the blend between them (per mode); false when there are no keys.</summary>
		private bool Locate(float[] times, float time, out int i0, out int i1, out float f)
		{
			i0 = i1 = 0;
			f = 0f;
			int n = times.Length;
			if (n == 0)
				return false;
			if (time <= times[0])
				return true;
			if (time >= times[n - 1])
			{
				i0 = i1 = n - 1;
				return true;
			}
			int k = 0;
			while (k < n - 2 && time > times[k + 1]) k++;
			i0 = k;
			i1 = k + 1;
			if (mode == GradientMode.Fixed)
			{
				// Fixed: the colour of the first key at or after time.
				i0 = time > times[k] ? i1 : i0;
				i1 = i0;
				return true;
			}
			float span = times[i1] - times[i0];
			f = span > 0f ? (time - times[i0]) / span : 1f;
			return true;
		}
	}
}
