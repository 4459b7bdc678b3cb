// Stand-in for the Unity engine: Application, Screen, SystemInfo, QualitySettings and their enums.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>The platforms the game can tell apart.</summary>
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17,
		WSAPlayerX86 = 18,
		WSAPlayerX64 = 19,
		WSAPlayerARM = 20
	}

	/// <summary>Priority of background loading.</summary>
	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	/// <summary>Anisotropic texture filtering mode.</summary>
	public enum AnisotropicFiltering
	{
		Disable = 0,
		Enable = 1,
		ForceEnable = 2
	}

	/// <summary>Facts about the running application; paths are set by the host, the platform is LinuxPlayer.</summary>
	public static class Application
	{
		static readonly string s_Base = Path.Combine(Path.GetTempPath(), "engine-standin");
		internal static string s_DataPath = Path.Combine(s_Base, "Data");
		internal static string s_PersistentDataPath = Path.Combine(s_Base, "Persistent");
		internal static string s_StreamingAssetsPath = Path.Combine(s_Base, "Data", "StreamingAssets");

		public static string dataPath { get { return s_DataPath; } }

		public static string persistentDataPath { get { Directory.CreateDirectory(s_PersistentDataPath); return s_PersistentDataPath; } }

		public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static bool isPlaying { get { return true; } }

		public static string productName { get; set; } = "Game";

		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		/// <summary>Recorded for the host (EngineStandIn.Host.OpenedUrls); nothing opens.</summary>
		public static void OpenURL(string url) { EngineStandIn.Host.OpenedUrls.Add(url); }
	}

	/// <summary>Screen size set by the host.</summary>
	public static class Screen
	{
		internal static int s_Width = 1280;
		internal static int s_Height = 720;

		public static int width { get { return s_Width; } }

		public static int height { get { return s_Height; } }
	}

	/// <summary>Hardware facts set by the host.</summary>
	public static class SystemInfo
	{
		internal static int s_GraphicsMemorySize = 1024;
		internal static int s_ProcessorCount = 4;
		internal static int s_SystemMemorySize = 4096;

		public static int graphicsMemorySize { get { return s_GraphicsMemorySize; } }

		public static int processorCount { get { return s_ProcessorCount; } }

		public static int systemMemorySize { get { return s_SystemMemorySize; } }
	}

	/// <summary>Quality level (the host can set it) and the settings the game reads and writes.</summary>
	public static class QualitySettings
	{
		internal static readonly string[] s_Names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra", "Automatic" };
		internal const int DefaultLevel = 6;
		internal static int s_Level = DefaultLevel;

		public static int GetQualityLevel() { return s_Level; }

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			s_Level = Math.Max(0, Math.Min(index, s_Names.Length - 1));
		}

		public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;

		public static int antiAliasing { get; set; }

		public static int masterTextureLimit { get; set; }

		public static float shadowDistance { get; set; } = 150f;

		internal static void Reset()
		{
			s_Level = DefaultLevel;
			anisotropicFiltering = AnisotropicFiltering.Enable;
			antiAliasing = 0;
			masterTextureLimit = 0;
			shadowDistance = 150f;
		}
	}
}
