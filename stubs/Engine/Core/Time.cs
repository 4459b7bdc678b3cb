// Stand-in for the Unity engine: Time (frame and fixed-step clocks driven by the host).
namespace UnityEngine
{
	/// <summary>Game clock: scaled time advances by the host's frame time times timeScale.</summary>
	public static class Time
	{
		internal static double s_Time;
		internal static double s_FixedTime;
		internal static double s_RealTime;
		internal static float s_DeltaTime;
		static float s_UnscaledDeltaTime;
		internal static bool s_InFixedStep;
		static float s_TimeScale = 1f;
		static float s_FixedDeltaTime = 0.02f;
		static int s_FrameCount;

		/// <summary>Seconds the current frame took in scaled time (the fixed step inside FixedUpdate).</summary>
		public static float deltaTime { get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; } }

		/// <summary>Seconds the current frame took in real time, whatever the timeScale.</summary>
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }

		public static float fixedDeltaTime
		{
			get { return s_FixedDeltaTime; }
			set { s_FixedDeltaTime = value; }
		}

		/// <summary>Scaled seconds since start (the fixed clock inside FixedUpdate).</summary>
		public static float time { get { return (float)(s_InFixedStep ? s_FixedTime : s_Time); } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static int frameCount { get { return s_FrameCount; } }

		internal static void BeginFrame(float frameTime)
		{
			s_FrameCount++;
			s_DeltaTime = frameTime * s_TimeScale;
			s_UnscaledDeltaTime = frameTime;
			s_Time += s_DeltaTime;
			s_RealTime += frameTime;
		}

		internal static void Reset()
		{
			s_Time = s_FixedTime = s_RealTime = 0;
			s_DeltaTime = s_UnscaledDeltaTime = 0f;
			s_InFixedStep = false;
			s_TimeScale = 1f;
			s_FixedDeltaTime = 0.02f;
			s_FrameCount = 0;
		}
	}
}
