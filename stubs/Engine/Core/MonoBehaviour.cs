// Stand-in for the Unity engine: MonoBehaviour (scripts: messages, Invoke, coroutines).
using System.Collections;

namespace UnityEngine
{
	/// <summary>Base class of scripts; the player loop sends them their messages by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		/// <summary>OnEnable was sent and OnDisable not yet.</summary>
		internal bool m_EnabledState;
		internal bool m_Started;
		internal bool m_StartQueued;
		internal EngineLoop.MessageSet m_Messages;

		public static void print(object message) { Debug.Log(message); }

		// ---- coroutines ---------------------------------------------------------------------

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (m_Destroyed || (object)m_GameObject == null || !m_GameObject.m_ActiveApplied)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutines.Start(this, routine);
		}

		// ---- Invoke -------------------------------------------------------------------------

		public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }

		public void CancelInvoke() { Invokes.Cancel(this, null); }

		public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }
	}
}
