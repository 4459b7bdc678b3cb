// Stand-in for the Unity engine: Resources, TextAsset and AssetBundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>A text or binary file loaded as an asset.</summary>
	public class TextAsset : Object
	{
		internal byte[] m_Bytes;
		string m_Text;

		public TextAsset(string text)
		{
			m_Text = text ?? "";
			m_Bytes = Encoding.UTF8.GetBytes(m_Text);
		}

		internal TextAsset(string name, byte[] bytes)
		{
			m_Name = name;
			m_Bytes = bytes;
		}

		public string text
		{
			get
			{
				if (m_Text == null) m_Text = DecodeText(m_Bytes);
				return m_Text;
			}
		}

		public byte[] bytes { get { return m_Bytes; } }

		static string DecodeText(byte[] b)
		{
			if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
			return Encoding.UTF8.GetString(b);
		}

		public override string ToString() { return text; }
	}

	/// <summary>Assets by path: objects the host registered, else files under the host's Resources folders as TextAssets.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, List<Object>> s_Registered = new Dictionary<string, List<Object>>();
		internal static readonly List<string> s_Folders = new List<string>();

		static string Normalize(string path)
		{
			return (path ?? "").Replace('\\', '/').Trim('/');
		}

		internal static void Register(string path, Object obj)
		{
			path = Normalize(path);
			List<Object> list;
			if (!s_Registered.TryGetValue(path, out list)) s_Registered[path] = list = new List<Object>();
			list.Add(obj);
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			path = Normalize(path);
			List<Object> list;
			if (s_Registered.TryGetValue(path, out list))
			{
				foreach (Object o in list)
				{
					if (Object.IsNullOrDestroyed(o)) continue;
					if (systemTypeInstance.IsInstanceOfType(o)) return o;
					// A prefab is found by the type of one of its components too.
					GameObject go = o as GameObject;
					if ((object)go != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
					{
						Component c = go.GetComponent(systemTypeInstance);
						if ((object)c != null) return c;
					}
				}
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (file != null)
				{
					TextAsset asset = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
					Register(path, asset);
					return asset;
				}
			}
			return null;
		}

		/// <summary>path without extension: .bytes, then .txt, then any other extension.</summary>
		static string FindFile(string path)
		{
			foreach (string folder in s_Folders)
			{
				string baseName = Path.Combine(folder, path);
				foreach (string ext in new string[] { ".bytes", ".txt" })
					if (File.Exists(baseName + ext)) return baseName + ext;
				string dir = Path.GetDirectoryName(baseName);
				if (Directory.Exists(dir))
				{
					string name = Path.GetFileName(baseName);
					foreach (string f in Directory.GetFiles(dir, name + ".*"))
						if (!f.EndsWith(".meta") && Path.GetFileNameWithoutExtension(f) == name) return f;
				}
			}
			return null;
		}

		/// <summary>Nothing to free here.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}

		internal static void Reset()
		{
			s_Registered.Clear();
		}
	}

	/// <summary>
	/// Asset bundles: a placeholder bundle file is plain text naming its assets, one a line; a texture
	/// asset loads as a blank texture of that name.
	/// </summary>
	public class AssetBundle : Object
	{
		private readonly List<string> m_Assets = new List<string>();
		private readonly List<Object> m_Loaded = new List<Object>();

		/// <summary>Null when the file is missing.</summary>
		public static AssetBundle LoadFromFile(string path)
		{
			if (path == null || !File.Exists(path)) return null;
			AssetBundle b = new AssetBundle();
			b.m_Name = Path.GetFileName(path);
			foreach (string line in File.ReadAllLines(path))
				if (line.Trim().Length > 0) b.m_Assets.Add(line.Trim());
			return b;
		}

		public bool Contains(string name) { return m_Assets.Contains(name); }

		public T LoadAsset<T>(string name) where T : Object
		{
			if (!Contains(name) || typeof(T) != typeof(Texture2D)) return null;
			Texture2D texture = new Texture2D(1, 1);
			texture.name = name;
			m_Loaded.Add(texture);
			return (T)(Object)texture;
		}

		/// <summary>Unload(true) also destroys the assets loaded from it.</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			m_Destroyed = true;
			if (unloadAllLoadedObjects)
				foreach (Object o in m_Loaded) o.m_Destroyed = true;
		}
	}
}
