// Stand-in for the Unity engine: AndroidJavaObject / AndroidJavaClass (calls recorded for the host, no device here).
using System;

namespace UnityEngine
{
	/// <summary>A Java object on the device; here every call is only recorded in EngineStandIn.Host.AndroidCalls.</summary>
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string m_ClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
		}

		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

		void Record(string methodName, object[] args)
		{
			EngineStandIn.Host.AndroidCalls.Add(new EngineStandIn.AndroidCall(m_ClassName, methodName, args ?? new object[0]));
		}

		public void Dispose() { }
	}

	/// <summary>A Java class on the device (static calls).</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
