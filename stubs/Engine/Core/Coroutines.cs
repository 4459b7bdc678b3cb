// Stand-in for the Unity engine: coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of the objects a coroutine can yield to wait.</summary>
	public class YieldInstruction
	{
	}

	/// <summary>A running coroutine, as returned by StartCoroutine; yielding it waits for its end.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal Coroutines.Wait m_Wait;
		internal double m_Until;
		internal int m_Frame;
		internal object m_WaitObject;

		internal Coroutine() { }
	}

	/// <summary>Waits the given seconds of scaled game time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>Resumes after the frame is complete.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>Resumes after the next fixed step.</summary>
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	/// <summary>A yield instruction that keeps the coroutine waiting while keepWaiting is true (checked each frame).</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public virtual void Reset() { }
	}

	/// <summary>Waits the given seconds of unscaled time.</summary>
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double m_WaitUntil = -1;

		public float waitTime { get; set; }

		public WaitForSecondsRealtime(float time) { waitTime = time; }

		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0) m_WaitUntil = Time.s_RealTime + waitTime;
				if (Time.s_RealTime < m_WaitUntil) return true;
				m_WaitUntil = -1;
				return false;
			}
		}

		public override void Reset() { m_WaitUntil = -1; }
	}

	/// <summary>The scheduler of all running coroutines.</summary>
	internal static class Coroutines
	{
		internal enum Wait { None, NextFrame, Seconds, EndOfFrame, FixedUpdate, Operation, Routine }

		static readonly List<Coroutine> s_All = new List<Coroutine>();
		static bool s_InEndOfFrame;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Stack.Push(routine);
			s_All.Add(c);
			Advance(c);
			return c;
		}

		/// <summary>Runs the coroutine until its next wait (nested enumerators run in place).</summary>
		static void Advance(Coroutine c)
		{
			while (!c.m_Done)
			{
				if (c.m_Owner.m_Destroyed) { Finish(c); return; }
				IEnumerator top = c.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e, c.m_Owner);
					Finish(c);
					return;
				}
				if (c.m_Done) return;
				if (!moved)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0) { Finish(c); return; }
					continue;
				}
				object y = top.Current;
				c.m_WaitObject = y;
				c.m_Frame = Time.frameCount;
				if (y is IEnumerator)
				{
					c.m_Stack.Push((IEnumerator)y);
					continue;
				}
				if (y is WaitForSeconds)
				{
					c.m_Wait = Wait.Seconds;
					c.m_Until = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
				}
				else if (y is WaitForEndOfFrame)
				{
					c.m_Wait = Wait.EndOfFrame;
					if (s_InEndOfFrame) c.m_Frame = Time.frameCount + 1;
				}
				else if (y is WaitForFixedUpdate) c.m_Wait = Wait.FixedUpdate;
				else if (y is AsyncOperation) c.m_Wait = Wait.Operation;
				else if (y is Coroutine) c.m_Wait = Wait.Routine;
				else c.m_Wait = Wait.NextFrame;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			c.m_Wait = Wait.None;
			c.m_Stack.Clear();
			s_All.Remove(c);
		}

		static bool Ready(Coroutine c)
		{
			switch (c.m_Wait)
			{
				case Wait.NextFrame: return Time.frameCount > c.m_Frame;
				case Wait.Seconds: return Time.frameCount > c.m_Frame && Time.s_Time >= c.m_Until - 1e-9;
				case Wait.Operation: return ((AsyncOperation)c.m_WaitObject).isDone;
				case Wait.Routine: return ((Coroutine)c.m_WaitObject).m_Done;
				default: return false;
			}
		}

		/// <summary>After Update: resumes coroutines waiting a frame, seconds, an operation or another coroutine.</summary>
		internal static void ResumeFrame()
		{
			foreach (Coroutine c in s_All.ToArray())
			{
				if (c.m_Done) continue;
				if (c.m_Owner.m_Destroyed) { Finish(c); continue; }
				if (Ready(c)) Advance(c);
			}
		}

		internal static void ResumeFixed()
		{
			foreach (Coroutine c in s_All.ToArray())
				if (!c.m_Done && c.m_Wait == Wait.FixedUpdate && !c.m_Owner.m_Destroyed) Advance(c);
		}

		internal static void ResumeEndOfFrame()
		{
			s_InEndOfFrame = true;
			try
			{
				foreach (Coroutine c in s_All.ToArray())
					if (!c.m_Done && c.m_Wait == Wait.EndOfFrame && c.m_Frame <= Time.frameCount && !c.m_Owner.m_Destroyed) Advance(c);
			}
			finally
			{
				s_InEndOfFrame = false;
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_All.ToArray())
				if (ReferenceEquals(c.m_Owner, owner)) Finish(c);
		}

		internal static void Clear()
		{
			foreach (Coroutine c in s_All) { c.m_Done = true; c.m_Stack.Clear(); }
			s_All.Clear();
		}
	}
}
