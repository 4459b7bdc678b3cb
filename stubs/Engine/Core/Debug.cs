// Stand-in for the Unity engine: Debug (log lines to standard output, recorded for the host).
using System;

namespace UnityEngine
{
	/// <summary>Log messages go to standard output and to EngineStandIn.Host.Log.</summary>
	public static class Debug
	{
		public static void Log(object message) { EngineStandIn.Host.Write("Log", message); }

		public static void LogError(object message) { EngineStandIn.Host.Write("Error", message); }

		public static void LogException(Exception exception)
		{
			EngineStandIn.Host.Exceptions.Add(exception);
			EngineStandIn.Host.Write("Exception", exception);
		}

		public static void LogException(Exception exception, Object context) { LogException(exception); }
	}
}
