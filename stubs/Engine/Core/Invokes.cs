// Stand-in for the Unity engine: MonoBehaviour.Invoke / InvokeRepeating scheduling.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Pending Invoke/InvokeRepeating calls, run by name in scaled time after Update.</summary>
	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour Target;
			public string Name;
			public MethodInfo Method;
			public double Due;
			public float Repeat;
			public bool Cancelled;
		}

		static readonly List<Entry> s_Entries = new List<Entry>();

		internal static void Add(MonoBehaviour target, string methodName, float time, float repeatRate)
		{
			MethodInfo m = EngineLoop.FindMethod(target.GetType(), methodName, 0);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			s_Entries.Add(new Entry { Target = target, Name = methodName, Method = m, Due = Time.s_Time + time, Repeat = repeatRate });
		}

		internal static void Run()
		{
			if (s_Entries.Count == 0) return;
			Entry[] entries = s_Entries.ToArray();
			foreach (Entry e in entries)
			{
				while (!e.Cancelled && !e.Target.m_Destroyed && e.Due <= Time.s_Time + 1e-9)
				{
					if (e.Repeat < 0f)
					{
						e.Cancelled = true;
						s_Entries.Remove(e);
						EngineLoop.Call(e.Target, e.Method);
						break;
					}
					e.Due += e.Repeat > 0f ? e.Repeat : Time.deltaTime;
					EngineLoop.Call(e.Target, e.Method);
					if (e.Repeat <= 0f) break;
				}
				if (e.Target.m_Destroyed && !e.Cancelled)
				{
					e.Cancelled = true;
					s_Entries.Remove(e);
				}
			}
		}

		internal static void Cancel(MonoBehaviour target, string methodName)
		{
			for (int i = s_Entries.Count - 1; i >= 0; i--)
			{
				Entry e = s_Entries[i];
				if (ReferenceEquals(e.Target, target) && (methodName == null || e.Name == methodName))
				{
					e.Cancelled = true;
					s_Entries.RemoveAt(i);
				}
			}
		}

		internal static void Clear() { s_Entries.Clear(); }
	}
}
