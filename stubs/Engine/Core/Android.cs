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

		public void Call(string methodName, params object[] args) { Record(methodName, args); }

		public T Call<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return default(T);
		}

		public T Get<T>(string fieldName) { return default(T); }

		public T GetStatic<T>(string fieldName) { return default(T); }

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
