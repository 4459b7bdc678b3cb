// Stand-in for the Unity engine: GameObject (scene graph node holding components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>How SendMessage treats a missing receiver.</summary>
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	/// <summary>A node of the scene: name, layer, tag, active flag, a Transform and components.</summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		/// <summary>activeInHierarchy as last applied (callbacks sent for it).</summary>
		internal bool m_ActiveApplied;
		internal bool m_IsPrefab;
		internal bool m_Constructing;
		internal bool m_Destroying;
		internal bool m_DontDestroyOnLoad;
		int m_Layer;
		string m_Tag = "Untagged";

		public GameObject(string name)
		{
			m_Name = name ?? "";
			Init(false);
		}

		public GameObject(string name, params Type[] components)
		{
			m_Name = name ?? "";
			bool rect = false;
			if (components != null)
				foreach (Type t in components) if (t == typeof(RectTransform)) rect = true;
			Init(rect);
			if (components != null)
				foreach (Type t in components)
					if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
		}

		internal GameObject(string name, bool rectTransform, bool constructing)
		{
			m_Name = name ?? "";
			m_Constructing = constructing;
			Init(rectTransform);
		}

		void Init(bool rectTransform)
		{
			Transform t = rectTransform ? new RectTransform() : new Transform();
			t.m_GameObject = this;
			m_Transform = t;
			m_Components.Add(t);
			EngineLoop.RegisterGameObject(this);
			m_ActiveApplied = ComputeActiveInHierarchy();
		}

		public Transform transform { get { return m_Transform; } }

		public int layer
		{
			get { return m_Layer; }
			// Any int is stored as the layer here, while Unity accepts only layers 0 to 31 and
			// logs an error for other values.
			set { m_Layer = value; }
		}

		public string tag
		{
			get { return m_Tag; }
			// Any string is accepted here and null becomes "Untagged", while Unity throws when the
			// tag is not defined in the project's tag list.
			set { m_Tag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy { get { return ComputeActiveInHierarchy(); } }

		internal bool ComputeActiveInHierarchy()
		{
			GameObject g = this;
			while ((object)g != null)
			{
				if (g.m_Destroyed || g.m_Destroying || !g.m_ActiveSelf || g.m_IsPrefab || g.m_Constructing) return false;
				Transform p = g.m_Transform.m_Parent;
				g = (object)p == null ? null : p.m_GameObject;
			}
			return true;
		}

		/// <summary>Active flags up the chain, ignoring the prefab mark (searches inside prefabs).</summary>
		internal bool ActiveIgnoringPrefab()
		{
			GameObject g = this;
			while ((object)g != null)
			{
				if (g.m_Destroyed || !g.m_ActiveSelf) return false;
				Transform p = g.m_Transform.m_Parent;
				g = (object)p == null ? null : p.m_GameObject;
			}
			return true;
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			EngineLoop.RefreshActive(this);
		}

		// ---- components ---------------------------------------------------------------------

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (m_Destroyed) return null;
			if (componentType == typeof(Transform)) return m_Transform;
			if (componentType == typeof(RectTransform))
			{
				if (!(m_Transform is RectTransform)) ReplaceTransformWithRect();
				return m_Transform;
			}
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type req = ((RequireComponent)a).m_Type0;
				if (req != null && req != componentType && GetComponent(req) == null && !req.IsAbstract)
					AddComponent(req);
			}
			// No DisallowMultipleComponent check is made here, so a second copy is added, where
			// Unity refuses it and returns null. An abstract type makes CreateInstance throw here
			// instead of the null Unity gives.
			Component c = (Component)Activator.CreateInstance(componentType, true);
			AttachComponent(c);
			if (m_ActiveApplied) EngineLoop.ActivateComponent(c);
			return c;
		}

		internal void AttachComponent(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) EngineLoop.RegisterBehaviour(mb);
		}

		void ReplaceTransformWithRect()
		{
			Transform old = m_Transform;
			RectTransform rt = new RectTransform();
			rt.m_GameObject = this;
			rt.m_LocalPosition = old.m_LocalPosition;
			rt.m_LocalRotation = old.m_LocalRotation;
			rt.m_LocalScale = old.m_LocalScale;
			rt.m_Parent = old.m_Parent;
			rt.m_Children.AddRange(old.m_Children);
			foreach (Transform c in rt.m_Children) c.m_Parent = rt;
			if ((object)old.m_Parent != null)
			{
				int i = old.m_Parent.m_Children.IndexOf(old);
				old.m_Parent.m_Children[i] = rt;
			}
			m_Components[0] = rt;
			m_Transform = rt;
			old.m_Destroyed = true;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		/// <summary>
		/// A type that is neither a Component nor an interface just finds nothing here and gives
		/// null, while Unity's GetComponent throws ArgumentException for such a type.
		/// </summary>
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		internal void CollectComponents<T>(Type type, List<T> list)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add((T)(object)c);
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !ActiveIgnoringPrefab()) return null;
			return FindInChildren(this, type, includeInactive);
		}

		static Component FindInChildren(GameObject go, Type type, bool includeInactive)
		{
			if (!includeInactive && !go.m_ActiveSelf) return null;
			Component c = go.GetComponent(type);
			if ((object)c != null) return c;
			foreach (Transform child in go.m_Transform.m_Children)
			{
				c = FindInChildren(child.m_GameObject, type, includeInactive);
				if ((object)c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			if (!includeInactive && !ActiveIgnoringPrefab()) return;
			CollectInChildren(this, typeof(T), includeInactive, results);
		}

		static void CollectInChildren<T>(GameObject go, Type type, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.m_ActiveSelf) return;
			go.CollectComponents(type, list);
			foreach (Transform child in go.m_Transform.m_Children)
				CollectInChildren(child.m_GameObject, type, includeInactive, list);
		}

		// ---- messages -----------------------------------------------------------------------

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb == null || mb.m_Destroyed) continue;
					if (EngineLoop.CallMessage(mb, methodName, value, true)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- static finders -----------------------------------------------------------------

		/// <summary>Finds an active object by name, or by a path "a/b" ("/a/b" from a root).</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.AllGameObjects())
			{
				if (go.m_Name != parts[parts.Length - 1] || !go.ComputeActiveInHierarchy()) continue;
				Transform t = go.m_Transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_Parent;
					if ((object)t == null || t.m_GameObject.m_Name != parts[i]) { ok = false; break; }
				}
				if (ok && rooted && (object)t.m_Parent != null) ok = false;
				if (ok) return go;
			}
			return null;
		}

		/// <summary>A new object with the primitive's mesh parts (added by the rendering stand-in).</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			StandInRest.AddPrimitiveParts(go, type);
			return go;
		}
	}
}
