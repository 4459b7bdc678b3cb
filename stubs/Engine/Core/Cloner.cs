// Stand-in for the Unity engine: the copying behind Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Copies objects for Instantiate: a GameObject with its children and components, every field of each component
	/// (any access level, base classes too). A reference to an object inside the copied hierarchy is pointed at its
	/// copy, other engine objects stay shared; arrays, lists and serializable plain classes are copied.
	/// </summary>
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> s_AllFields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Transform parent, bool keepLocal, bool hasPose, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNullOrDestroyed(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if ((object)srcGo == null && (object)srcComp == null)
				return original.ClonePlain();
			if ((object)srcGo == null) srcGo = srcComp.m_GameObject;

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CreateCopy(srcGo, map, pairs, true);

			foreach (KeyValuePair<Component, Component> p in pairs) CopyComponent(p.Key, p.Value, map);

			Transform rt = root.m_Transform;
			Transform st = srcGo.m_Transform;
			if (hasPose)
			{
				if ((object)parent != null) { rt.m_Parent = parent; parent.m_Children.Add(rt); }
				rt.position = position;
				rt.rotation = rotation;
			}
			else if ((object)parent != null)
			{
				rt.m_Parent = parent;
				parent.m_Children.Add(rt);
				if (!keepLocal)
				{
					rt.position = st.position;
					rt.rotation = st.rotation;
				}
			}
			else
			{
				rt.m_LocalPosition = st.position;
				rt.m_LocalRotation = st.rotation;
			}
			root.m_Name = srcGo.m_Name + "(Clone)";

			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				try
				{
					p.Value.OnInstantiated(p.Key);
				}
				catch (Exception e)
				{
					Debug.LogException(e, p.Value);
				}
			}

			root.m_Constructing = false;
			EngineLoop.RefreshActive(root);
			return (object)srcComp != null ? (Object)map[srcComp] : root;
		}

		static GameObject CreateCopy(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, bool isRoot)
		{
			GameObject copy = new GameObject(src.m_Name, src.m_Transform is RectTransform, isRoot);
			copy.m_ActiveSelf = src.m_ActiveSelf;
			copy.layer = src.layer;
			copy.tag = src.tag;
			copy.m_ActiveApplied = false;
			map[src] = copy;
			map[src.m_Transform] = copy.m_Transform;
			pairs.Add(new KeyValuePair<Component, Component>(src.m_Transform, copy.m_Transform));
			for (int i = 1; i < src.m_Components.Count; i++)
			{
				Component sc = src.m_Components[i];
				if (sc.m_Destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(sc.GetType(), true);
				copy.AttachComponent(cc);
				map[sc] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(sc, cc));
			}
			foreach (Transform child in src.m_Transform.m_Children)
			{
				if (child.m_GameObject.m_Destroyed) continue;
				GameObject cc = CreateCopy(child.m_GameObject, map, pairs, false);
				cc.m_Transform.m_Parent = copy.m_Transform;
				copy.m_Transform.m_Children.Add(cc.m_Transform);
			}
			return copy;
		}

		static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
		{
			Transform st = src as Transform;
			if ((object)st != null)
			{
				Transform dt = (Transform)dst;
				dt.m_LocalPosition = st.m_LocalPosition;
				dt.m_LocalRotation = st.m_LocalRotation;
				dt.m_LocalScale = st.m_LocalScale;
				RectTransform sr = st as RectTransform, dr = dt as RectTransform;
				if ((object)sr != null && (object)dr != null)
				{
					dr.m_AnchorMin = sr.m_AnchorMin;
					dr.m_AnchorMax = sr.m_AnchorMax;
					dr.m_Pivot = sr.m_Pivot;
					dr.m_SizeDelta = sr.m_SizeDelta;
				}
				return;
			}
			Behaviour sb = src as Behaviour;
			if ((object)sb != null) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
			// Every instance field declared below the engine base classes is copied here,
			// including private and non-serialized ones, dictionaries and delegates. Unity's
			// Instantiate copies only serialized fields, so in Unity the copy's other fields keep
			// the values its constructor and field initializers give them.
			foreach (FieldInfo f in FieldsOf(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static bool IsCoreBase(Type t)
		{
			return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
				|| t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(GameObject);
		}

		/// <summary>Instance fields declared below the engine's base classes.</summary>
		static FieldInfo[] FieldsOf(Type type)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && !IsCoreBase(t); t = t.BaseType)
				list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			fields = list.ToArray();
			s_Fields[type] = fields;
			return fields;
		}

		/// <summary>All instance fields of a plain class or struct (base classes too).</summary>
		static FieldInfo[] AllFieldsOf(Type type)
		{
			FieldInfo[] fields;
			if (s_AllFields.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
				list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			fields = list.ToArray();
			s_AllFields[type] = fields;
			return fields;
		}

		static readonly Dictionary<Type, bool> s_PlainStruct = new Dictionary<Type, bool>();

		/// <summary>True for a struct with no reference fields anywhere inside (copied as is).</summary>
		static bool IsPlainStruct(Type t)
		{
			bool plain;
			if (s_PlainStruct.TryGetValue(t, out plain)) return plain;
			s_PlainStruct[t] = true;
			plain = true;
			foreach (FieldInfo f in AllFieldsOf(t))
			{
				Type ft = f.FieldType;
				if (ft.IsPrimitive || ft.IsEnum || ft.IsPointer) continue;
				if (ft.IsValueType && IsPlainStruct(ft)) continue;
				plain = false;
				break;
			}
			s_PlainStruct[t] = plain;
			return plain;
		}

		internal static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || value is decimal) return value;
			Object uo = value as Object;
			if ((object)uo != null)
			{
				object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			if (t.IsValueType)
			{
				if (IsPlainStruct(t)) return value;
				object box = RuntimeHelpers.GetUninitializedObject(t);
				foreach (FieldInfo f in AllFieldsOf(t)) f.SetValue(box, CopyValue(f.GetValue(value), map));
				return box;
			}
			if (value is Delegate || value is Type || value is MemberInfo) return value;
			object done;
			if (map.TryGetValue(value, out done)) return done;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				map[value] = copy;
				Type et = t.GetElementType();
				if (!(et.IsPrimitive || et.IsEnum || et == typeof(string) || (et.IsValueType && IsPlainStruct(et))))
				{
					// Arrays of rank above one are only shallow-copied here, while Unity does not
					// serialize multidimensional arrays at all, so in Unity such a field on the
					// copy is not carried over from the original.
					if (array.Rank == 1)
						for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			ArrayList arrayList = value as ArrayList;
			if (arrayList != null && t == typeof(ArrayList))
			{
				ArrayList copy = new ArrayList(arrayList.Count);
				map[value] = copy;
				foreach (object o in arrayList) copy.Add(CopyValue(o, map));
				return copy;
			}
			if (t.IsGenericType)
			{
				Type def = t.GetGenericTypeDefinition();
				if (def == typeof(List<>))
				{
					IList src = (IList)value;
					IList copy = (IList)Activator.CreateInstance(t, src.Count);
					map[value] = copy;
					foreach (object o in src) copy.Add(CopyValue(o, map));
					return copy;
				}
				if (def == typeof(Dictionary<,>))
				{
					IDictionary src = (IDictionary)value;
					IDictionary copy = (IDictionary)Activator.CreateInstance(t);
					map[value] = copy;
					foreach (DictionaryEntry e in src) copy[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
					return copy;
				}
			}
			string ns = t.Namespace ?? "";
			if (ns == "System" || ns.StartsWith("System.") || value is YieldInstruction || value is IEnumerator
				|| t.IsDefined(typeof(CompilerGeneratedAttribute), false) || !t.IsSerializable)
				return value;
			object obj = RuntimeHelpers.GetUninitializedObject(t);
			map[value] = obj;
			foreach (FieldInfo f in AllFieldsOf(t)) f.SetValue(obj, CopyValue(f.GetValue(value), map));
			return obj;
		}

		/// <summary>After a memberwise copy of a plain engine object: its arrays, lists and serializable parts copied.</summary>
		internal static void CopyPlainContainers(Object src, Object dst)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			map[src] = dst;
			foreach (FieldInfo f in FieldsOf(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}
	}
}
