// Stand-in for the Unity engine: UnityEngine.Object (names, null-on-destroy, Instantiate, Destroy, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of everything the engine owns; a destroyed object compares equal to null.</summary>
	public class Object
	{
		internal string m_Name = "";
		internal bool m_Destroyed;
		static int s_NextId = 1;
		internal readonly int m_InstanceId = s_NextId++;

		public string name
		{
			get { return GetNameInternal(); }
			set { SetNameInternal(value); }
		}

		internal virtual string GetNameInternal() { return m_Name; }
		internal virtual void SetNameInternal(string value) { m_Name = value; }

		internal static bool IsNullOrDestroyed(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNullOrDestroyed(x), yn = IsNullOrDestroyed(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNullOrDestroyed(exists); }

		public override bool Equals(object other)
		{
			if (other == null) return IsNullOrDestroyed(this);
			Object o = other as Object;
			return (object)o != null && this == o;
		}

		public override int GetHashCode() { return m_InstanceId; }

		public override string ToString()
		{
			return (m_Destroyed ? "null" : name) + " (" + GetType().FullName + ")";
		}

		// ---- Instantiate -------------------------------------------------------------------

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, false, false, default(Vector3), default(Quaternion));
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Cloner.Clone(original, parent, true, false, default(Vector3), default(Quaternion));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Cloner.Clone(original, parent, false, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, parent);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation, parent);
		}

		/// <summary>Copy of a plain (non scene) object: all fields, containers copied.</summary>
		internal Object ClonePlain()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_Destroyed = false;
			Cloner.CopyPlainContainers(this, copy);
			copy.m_Name = m_Name + "(Clone)";
			return copy;
		}

		// ---- Destroy -----------------------------------------------------------------------

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNullOrDestroyed(obj)) return;
			EngineLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNullOrDestroyed(obj)) return;
			EngineLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNullOrDestroyed(target)) return;
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if ((object)go == null) return;
			// This marks the root of whatever hierarchy the object is in, whereas Unity applies
			// DontDestroyOnLoad only to root objects (or components on them) and only warns when
			// given a child.
			go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		// ---- Find --------------------------------------------------------------------------

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineLoop.FindActiveObjects(type))
				return o;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> result = new List<T>();
			foreach (Object o in EngineLoop.FindActiveObjects(typeof(T))) result.Add((T)o);
			return result.ToArray();
		}
	}
}
