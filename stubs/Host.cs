// Stand-in for the Unity engine: the host side (not engine API) - the calls the example and the tests use to play the engine's part.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace EngineStandIn
{
	/// <summary>A recorded AndroidJavaObject/AndroidJavaClass call.</summary>
	public sealed record AndroidCall(string ClassName, string Method, object[] Args);

	/// <summary>
	/// Drives the engine stand-in: scenes (registered builders), frames, input, resources, device facts and reset.
	/// </summary>
	public static class Host
	{
		/// <summary>Unscaled seconds one Step() lasts: 1/30, the engine's default frame rate on mobile platforms.</summary>
		public static float FrameTime = 1f / 30f;

		/// <summary>Every line written through Debug.Log/LogWarning/LogError/LogException ("Warning: ...", "Error: ...", "Exception: ...").</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>Exceptions thrown by scripts (the engine logs them and goes on).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Whether log lines are also written to standard output.</summary>
		public static bool EchoLog = true;

		public static readonly List<AndroidCall> AndroidCalls = new List<AndroidCall>();

		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>Folders searched by Resources.Load for TextAssets (path without extension; .bytes, .txt, any).</summary>
		public static List<string> ResourcesFolders { get { return Resources.s_Folders; } }

		internal static void Write(string kind, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			string line = kind == "Log" ? text : kind + ": " + text;
			Log.Add(line);
			if (EchoLog) Console.WriteLine(line);
		}

		// ---- reset ----------------------------------------------------------------------------

		/// <summary>
		/// Destroys every object (scene objects, DontDestroyOnLoad ones, prefabs), forgets scenes, coroutines, invokes and
		/// Resources registrations, time back to zero with timeScale 1, input cleared, PlayerPrefs forgotten in memory
		/// (the file stays), screen/system/quality back to defaults, records cleared, and the rest of the
		/// stand-in reset. Paths and ResourcesFolders are kept.
		/// </summary>
		public static void Reset()
		{
			EngineLoop.Reset();
			SceneManager.Reset();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.ResetMemory();
			Resources.Reset();
			QualitySettings.Reset();
			Screen.s_Width = 1280;
			Screen.s_Height = 720;
			SystemInfo.s_GraphicsMemorySize = 1024;
			SystemInfo.s_ProcessorCount = 4;
			SystemInfo.s_SystemMemorySize = 4096;
			StandInRest.Reset();
			LayerMask.ResetLayers();
			UnityEngine.Random.Reset();
			Log.Clear();
			Exceptions.Clear();
			AndroidCalls.Clear();
			OpenedUrls.Clear();
		}

		/// <summary>Names a user layer (index 8..31), as the project's layer settings do in the engine.</summary>
		public static void AddLayer(string name, int index) { LayerMask.AddLayer(name, index); }

		// ---- scenes ---------------------------------------------------------------------------

		/// <summary>Registers the builder SceneManager.LoadScene/LoadSceneAsync runs for that name or build index.</summary>
		public static void RegisterScene(string name, int buildIndex, Action build) { SceneManager.Register(name, buildIndex, build); }

		/// <summary>Loads the scene now as the active one (old scene objects destroyed, builder run; Awake/OnEnable as objects are added).</summary>
		public static void StartScene(string name)
		{
			if (!SceneManager.LoadNow(name)) throw new ArgumentException("Scene not registered: " + name);
		}

		// ---- prefabs --------------------------------------------------------------------------

		/// <summary>
		/// A new prefab root: kept out of the scene (not found, not destroyed by scene loads, gets no messages).
		/// Add its components and children after this call. Instantiate gives active copies.
		/// </summary>
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name);
			MakePrefab(go);
			return go;
		}

		/// <summary>Marks an object as a prefab (see NewPrefab). Its activeSelf is kept and copied by Instantiate.</summary>
		public static void MakePrefab(GameObject go)
		{
			if (go.transform.parent != null) go.transform.SetParent(null, true);
			go.m_IsPrefab = true;
			EngineLoop.RefreshActive(go);
		}

		// ---- frames ---------------------------------------------------------------------------

		/// <summary>One frame of FrameTime unscaled seconds: Start, fixed steps, Update, invokes/coroutines, LateUpdate, engine parts, end of frame.</summary>
		public static void Step() { EngineLoop.Step(FrameTime); }

		/// <summary>Steps frames until that many unscaled seconds have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Steps frames until the condition holds (true) or maxSeconds of unscaled time passed (false).</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			if (condition()) return true;
			int frames = (int)Math.Ceiling(maxSeconds / FrameTime - 1e-4);
			for (int i = 0; i < frames; i++)
			{
				Step();
				if (condition()) return true;
			}
			return false;
		}

		// ---- input ----------------------------------------------------------------------------

		/// <summary>Holds a key down or releases it from the next frame (GetKeyDown/GetKeyUp true in that frame).</summary>
		public static void SetKey(KeyCode key, bool down) { Input.Set(key, down); }

		/// <summary>Key down for the next frame only, up in the frame after.</summary>
		public static void PressKey(KeyCode key) { Input.Press(key); }

		public static void SetMouseButton(int button, bool down) { Input.Set((KeyCode)((int)KeyCode.Mouse0 + button), down); }

		public static Vector3 MousePosition
		{
			get { return Input.s_MousePosition; }
			set { Input.s_MousePosition = value; }
		}

		/// <summary>The touches Input reports from now on (phases as given).</summary>
		public static void SetTouches(params Touch[] touches) { Input.s_Touches = touches ?? new Touch[0]; }

		public static Vector3 Acceleration
		{
			get { return Input.acceleration; }
			set { Input.acceleration = value; }
		}

		/// <summary>
		/// A touch goes down on that UI object: pointer-down reaches the first object from it up to its root
		/// that handles it, as the event system sends it. Several touches may be held at once.
		/// </summary>
		public static void PressUi(GameObject go)
		{
			SendPointer<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData()));
		}

		/// <summary>The touch on that object lifts: pointer-up, then a click, each to the first object from it that handles it.</summary>
		public static void ReleaseUi(GameObject go)
		{
			SendPointer<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData()));
			SendPointer<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData()));
		}

		static void SendPointer<T>(GameObject go, Action<T> send)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				List<T> handlers = new List<T>();
				t.gameObject.CollectComponents(typeof(T), handlers);
				handlers.RemoveAll(h => !((Behaviour)(object)h).enabled || !t.gameObject.activeInHierarchy);
				if (handlers.Count == 0) continue;
				foreach (T handler in handlers) send(handler);
				return;
			}
		}

		// ---- animation ------------------------------------------------------------------------

		/// <summary>An animation event of the clip that trigger plays: at that time it calls the method on the animator's object.</summary>
		public static void AddAnimationEvent(Animator animator, string trigger, float time, string functionName)
		{
			animator.AddEvent(trigger, time, functionName);
		}

		// ---- resources ------------------------------------------------------------------------

		/// <summary>An object Resources.Load(path) returns (e.g. a prefab made with NewPrefab).</summary>
		public static void RegisterResource(string path, UnityEngine.Object obj) { Resources.Register(path, obj); }

		// ---- device ---------------------------------------------------------------------------

		public static void SetScreenSize(int width, int height)
		{
			Screen.s_Width = width;
			Screen.s_Height = height;
		}

		public static int QualityLevel
		{
			get { return QualitySettings.GetQualityLevel(); }
			set { QualitySettings.SetQualityLevel(value, true); }
		}

		public static void SetSystemInfo(int graphicsMemorySize, int processorCount, int systemMemorySize)
		{
			SystemInfo.s_GraphicsMemorySize = graphicsMemorySize;
			SystemInfo.s_ProcessorCount = processorCount;
			SystemInfo.s_SystemMemorySize = systemMemorySize;
		}

		public static string DataPath
		{
			get { return Application.s_DataPath; }
			set { Application.s_DataPath = value; }
		}

		/// <summary>Where PlayerPrefs.Save writes (set it before the first PlayerPrefs access, or Reset after).</summary>
		public static string PersistentDataPath
		{
			get { return Application.s_PersistentDataPath; }
			set { Application.s_PersistentDataPath = value; }
		}

		public static string StreamingAssetsPath
		{
			get { return Application.s_StreamingAssetsPath; }
			set { Application.s_StreamingAssetsPath = value; }
		}
	}
}
