// Stand-in for the Unity engine: AnimationCurve (keyed float curve, cubic Hermite between keys).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A float curve over time made of keys kept sorted by time. Between two keys the value follows a cubic
	/// Hermite segment set by the out-tangent of the first key and the in-tangent of the second; an infinite
	/// tangent makes the segment hold the first key's value. Outside the keys the end values hold.
	/// </summary>
	[Serializable]
	public class AnimationCurve
	{
		private Keyframe[] m_Keys = new Keyframe[0];

		public AnimationCurve() { }

		/// <summary>A copy of the keys; setting replaces them all (sorted by time).</summary>
		public Keyframe[] keys
		{
			get { return (Keyframe[])m_Keys.Clone(); }
			set { m_Keys = SortKeys(value ?? new Keyframe[0]); }
		}

		private static Keyframe[] SortKeys(Keyframe[] keys)
		{
			// Stable, so keys given in order stay in order.
			List<Keyframe> sorted = new List<Keyframe>(keys);
			int[] order = new int[keys.Length];
			for (int i = 0; i < order.Length; i++) order[i] = i;
			Array.Sort(order, (a, b) => keys[a].time != keys[b].time ? keys[a].time.CompareTo(keys[b].time) : a.CompareTo(b));
			for (int i = 0; i < order.Length; i++) sorted[i] = keys[order[i]];
			return sorted.ToArray();
		}

		private int IndexOfTime(float time)
		{
			for (int i = 0; i < m_Keys.Length; i++)
				if (m_Keys[i].time == time)
					return i;
			return -1;
		}

		private int InsertSorted(Keyframe key)
		{
			int index = 0;
			while (index < m_Keys.Length && m_Keys[index].time < key.time) index++;
			List<Keyframe> list = new List<Keyframe>(m_Keys);
			list.Insert(index, key);
			m_Keys = list.ToArray();
			return index;
		}

		/// <summary>Adds a key with smooth tangents. Returns its index, or -1 when a key already sits at that time.</summary>
		public int AddKey(float time, float value)
		{
			if (IndexOfTime(time) >= 0)
				return -1;
			int index = InsertSorted(new Keyframe(time, value));
			SmoothTangents(index, 0f);
			return index;
		}

		/// <summary>
		/// Makes the curve pass smoothly through the key: in- and out-tangent get one slope, taken from the slopes of
		/// the segments to the neighbouring keys. Weight 0 takes their mean; a weight towards 1 leans on the
		/// segment before the key, towards -1 on the one after it. An end key takes its one segment's slope.
		/// </summary>
		public void SmoothTangents(int index, float weight)
		{
			if (index < 0 || index >= m_Keys.Length)
				return;
			Keyframe key = m_Keys[index];
			bool hasPrev = index > 0, hasNext = index < m_Keys.Length - 1;
			float slope = 0f;
			float inSlope = 0f, outSlope = 0f;
			if (hasPrev)
			{
				Keyframe p = m_Keys[index - 1];
				float dt = key.time - p.time;
				inSlope = dt != 0f ? (key.value - p.value) / dt : 0f;
			}
			if (hasNext)
			{
				Keyframe n = m_Keys[index + 1];
				float dt = n.time - key.time;
				outSlope = dt != 0f ? (n.value - key.value) / dt : 0f;
			}
			if (hasPrev && hasNext)
			{
				float w = Mathf.Clamp(weight, -1f, 1f);
				slope = inSlope * (1f + w) * 0.5f + outSlope * (1f - w) * 0.5f;
			}
			else if (hasPrev)
				slope = inSlope;
			else if (hasNext)
				slope = outSlope;
			key.inTangent = slope;
			key.outTangent = slope;
			m_Keys[index] = key;
		}

		/// <summary>The curve's value at time.</summary>
		public float Evaluate(float time)
		{
			int count = m_Keys.Length;
			if (count == 0)
				return 0f;
			if (count == 1)
				return m_Keys[0].value;
			float start = m_Keys[0].time, end = m_Keys[count - 1].time;
			time = Mathf.Clamp(time, start, end);
			if (time <= start)
				return m_Keys[0].value;
			if (time >= end)
				return m_Keys[count - 1].value;
			int i = 0;
			while (i < count - 2 && time >= m_Keys[i + 1].time) i++;
			return EvaluateSegment(m_Keys[i], m_Keys[i + 1], time);
		}

		private static float EvaluateSegment(Keyframe k0, Keyframe k1, float time)
		{
			float dt = k1.time - k0.time;
			if (dt <= 0f)
				return k1.value;
			float m0 = k0.outTangent, m1 = k1.inTangent;
			if (float.IsInfinity(m0) || float.IsInfinity(m1))
				return k0.value;
			float t = (time - k0.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			float h00 = 2f * t3 - 3f * t2 + 1f;
			float h10 = t3 - 2f * t2 + t;
			float h01 = -2f * t3 + 3f * t2;
			float h11 = t3 - t2;
			return h00 * k0.value + h10 * dt * m0 + h01 * k1.value + h11 * dt * m1;
		}
	}
}
