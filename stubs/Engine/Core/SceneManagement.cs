// Stand-in for the Unity engine: SceneManager, Scene and AsyncOperation (scene loading through host-registered builders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A background operation (scene load); a coroutine can yield it to wait for isDone.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;

		public bool isDone { get { return m_IsDone; } }

		public float progress { get { return m_Progress; } }

		internal void Complete()
		{
			m_Progress = 1f;
			m_IsDone = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>How a scene load treats the scenes already loaded.</summary>
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	/// <summary>A scene: its name.</summary>
	public struct Scene
	{
		internal int m_Handle;
		internal string m_Name;

		public string name { get { return m_Name; } }

		public override bool Equals(object other) { return other is Scene && ((Scene)other).m_Handle == m_Handle; }

		public override int GetHashCode() { return m_Handle; }
	}

	/// <summary>Loads scenes by name or build index; each scene is built by the builder the host registered.</summary>
	public static class SceneManager
	{
		internal sealed class Entry
		{
			public string Name;
			public int BuildIndex;
			public Action Build;
		}

		sealed class Pending
		{
			public Entry Scene;
			public AsyncOperation Operation;
		}

		static readonly List<Entry> s_Registry = new List<Entry>();
		static readonly List<Pending> s_Pending = new List<Pending>();
		static int s_NextHandle = 1;
		internal static int s_ActiveHandle;
		static Scene s_Active;

		internal static void Register(string name, int buildIndex, Action build)
		{
			s_Registry.RemoveAll(e => e.Name == name);
			s_Registry.Add(new Entry { Name = name, BuildIndex = buildIndex, Build = build });
		}

		static Entry Lookup(string name)
		{
			foreach (Entry e in s_Registry) if (e.Name == name) return e;
			foreach (Entry e in s_Registry) if (e.Name.EndsWith("/" + name)) return e;
			return null;
		}

		static Entry Lookup(int buildIndex)
		{
			foreach (Entry e in s_Registry) if (e.BuildIndex == buildIndex) return e;
			return null;
		}

		public static int sceneCount { get { return s_ActiveHandle == 0 ? 0 : 1; } }

		public static Scene GetActiveScene() { return s_Active; }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		/// <summary>Loads at the end of the current frame.</summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(Lookup(sceneName), sceneName, false); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(Lookup(sceneName), sceneName, true); }

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Queue(Lookup(sceneBuildIndex), "#" + sceneBuildIndex, true); }

		static AsyncOperation Queue(Entry e, string what, bool async)
		{
			if (e == null)
			{
				Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			if (!async) op.m_Progress = 0.9f;
			s_Pending.Add(new Pending { Scene = e, Operation = op });
			return op;
		}

		/// <summary>End of frame: loads advance (0.3 per frame up to 0.9), then the scene is switched.</summary>
		internal static void EndOfFrame()
		{
			foreach (Pending p in s_Pending.ToArray())
			{
				if (!s_Pending.Contains(p)) continue;
				AsyncOperation op = p.Operation;
				if (op.m_Progress < 0.9f)
				{
					op.m_Progress = Math.Min(0.9f, op.m_Progress + 0.3f);
					continue;
				}
				s_Pending.Remove(p);
				Load(p.Scene);
				op.Complete();
			}
		}

		/// <summary>Loads a registered scene now: old scene objects destroyed (not DontDestroyOnLoad ones), builder run.</summary>
		internal static bool LoadNow(string name)
		{
			Entry e = Lookup(name);
			if (e == null)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			Load(e);
			return true;
		}

		static void Load(Entry e)
		{
			EngineLoop.DestroySceneObjects();
			Renderer.UnloadUnusedInstances();
			s_ActiveHandle = s_NextHandle++;
			s_Active = new Scene { m_Handle = s_ActiveHandle, m_Name = e.Name };
			if (e.Build != null) e.Build();
		}

		internal static void Reset()
		{
			s_Registry.Clear();
			s_Pending.Clear();
			s_ActiveHandle = 0;
			s_Active = new Scene();
		}
	}
}
