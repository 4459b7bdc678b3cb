// Stand-in for the Unity engine: the player loop (object registry, activation, messages, destroy, frame steps).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The engine's internal bookkeeping: live objects, activation callbacks, message dispatch and the frame order.</summary>
	internal static class EngineLoop
	{
		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> s_PendingDestroy = new List<KeyValuePair<Object, double>>();
		static int s_DeadGameObjects, s_DeadBehaviours;

		// ---- registry -----------------------------------------------------------------------

		internal static void RegisterGameObject(GameObject go) { s_GameObjects.Add(go); }

		internal static void RegisterBehaviour(MonoBehaviour mb) { s_Behaviours.Add(mb); }

		/// <summary>Live GameObjects in creation order (prefabs and inactive ones included).</summary>
		internal static IEnumerable<GameObject> AllGameObjects()
		{
			for (int i = 0; i < s_GameObjects.Count; i++)
			{
				GameObject go = s_GameObjects[i];
				if (!go.m_Destroyed) yield return go;
			}
		}

		/// <summary>Objects of a type on GameObjects active in the scene (FindObjectOfType rules).</summary>
		internal static IEnumerable<Object> FindActiveObjects(Type type)
		{
			bool wantGo = type.IsAssignableFrom(typeof(GameObject));
			for (int i = 0; i < s_GameObjects.Count; i++)
			{
				GameObject go = s_GameObjects[i];
				if (go.m_Destroyed || !go.ComputeActiveInHierarchy()) continue;
				if (wantGo) { yield return go; if (type == typeof(GameObject)) continue; }
				for (int j = 0; j < go.m_Components.Count; j++)
				{
					Component c = go.m_Components[j];
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		static void Compact()
		{
			if (s_DeadGameObjects > 64) { s_GameObjects.RemoveAll(g => g.m_Destroyed); s_DeadGameObjects = 0; }
			if (s_DeadBehaviours > 64) { s_Behaviours.RemoveAll(b => b.m_Destroyed); s_DeadBehaviours = 0; }
		}

		// ---- activation ---------------------------------------------------------------------

		/// <summary>Applies a change of activeInHierarchy below go: Awake/OnEnable or OnDisable as needed.</summary>
		internal static void RefreshActive(GameObject go)
		{
			if (go.m_Destroyed) return;
			bool now = go.ComputeActiveInHierarchy();
			if (now != go.m_ActiveApplied)
			{
				go.m_ActiveApplied = now;
				Component[] comps = go.m_Components.ToArray();
				foreach (Component c in comps)
				{
					if (go.m_ActiveApplied != now) break;
					if (c.m_Destroyed) continue;
					if (now) ActivateComponent(c);
					else DeactivateComponent(c);
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				if (ReferenceEquals(child.m_Parent, go.m_Transform)) RefreshActive(child.m_GameObject);
		}

		/// <summary>A component whose GameObject is (now) active: Awake once, then OnEnable if enabled.</summary>
		internal static void ActivateComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, Messages(mb).Awake);
				if (mb.m_Destroyed || !mb.m_GameObject.m_ActiveApplied) return;
			}
			if (mb.m_Enabled) EnableBehaviour(mb);
		}

		static void DeactivateComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null) return;
			DisableBehaviour(mb);
			Coroutines.StopAll(mb);
		}

		internal static void EnableBehaviour(MonoBehaviour mb)
		{
			if (mb.m_EnabledState) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, Messages(mb).Awake);
				if (mb.m_Destroyed || !mb.m_Enabled || !mb.m_GameObject.m_ActiveApplied) return;
			}
			mb.m_EnabledState = true;
			if (!mb.m_Started && !mb.m_StartQueued)
			{
				mb.m_StartQueued = true;
				s_StartQueue.Add(mb);
			}
			Call(mb, Messages(mb).OnEnable);
		}

		internal static void DisableBehaviour(MonoBehaviour mb)
		{
			if (!mb.m_EnabledState) return;
			mb.m_EnabledState = false;
			Call(mb, Messages(mb).OnDisable);
		}

		// ---- messages -----------------------------------------------------------------------

		/// <summary>The player-loop methods a script type declares (any access level, inherited too).</summary>
		internal sealed class MessageSet
		{
			public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy;
		}

		static readonly Dictionary<Type, MessageSet> s_MessageSets = new Dictionary<Type, MessageSet>();
		static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static MessageSet Messages(MonoBehaviour mb)
		{
			if (mb.m_Messages != null) return mb.m_Messages;
			Type t = mb.GetType();
			MessageSet set;
			if (!s_MessageSets.TryGetValue(t, out set))
			{
				set = new MessageSet
				{
					Awake = FindMethod(t, "Awake", 0),
					OnEnable = FindMethod(t, "OnEnable", 0),
					Start = FindMethod(t, "Start", 0),
					Update = FindMethod(t, "Update", 0),
					FixedUpdate = FindMethod(t, "FixedUpdate", 0),
					LateUpdate = FindMethod(t, "LateUpdate", 0),
					OnDisable = FindMethod(t, "OnDisable", 0),
					OnDestroy = FindMethod(t, "OnDestroy", 0)
				};
				s_MessageSets[t] = set;
			}
			mb.m_Messages = set;
			return set;
		}

		/// <summary>All instance methods of that name on the type and its script bases, most derived first.</summary>
		static MethodInfo[] MethodsNamed(Type type, string name)
		{
			MethodInfo[] found;
			if (s_Methods.TryGetValue((type, name), out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					// An override is reached through the most derived declaration already listed.
					if (m.IsVirtual && list.Exists(x => x.IsVirtual && x.GetBaseDefinition() == m.GetBaseDefinition())) continue;
					list.Add(m);
				}
			}
			found = list.ToArray();
			s_Methods[(type, name)] = found;
			return found;
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			foreach (MethodInfo m in MethodsNamed(type, name))
				if (m.GetParameters().Length == parameterCount) return m;
			return null;
		}

		/// <summary>Calls a message method, logging (not throwing) an exception from the script like the engine.</summary>
		internal static object Call(MonoBehaviour target, MethodInfo m, object[] args = null)
		{
			if (m == null) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, target);
			}
			catch (Exception e)
			{
				Debug.LogException(e, target);
			}
			return null;
		}

		/// <summary>SendMessage-style call by name: a one-parameter method taking the value, else a parameterless one.</summary>
		internal static bool CallMessage(MonoBehaviour target, string name, object value, bool allowParameterless)
		{
			MethodInfo best = null;
			foreach (MethodInfo m in MethodsNamed(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { best = m; break; }
				if (ps.Length == 0 && allowParameterless && best == null) best = m;
			}
			if (best == null) return false;
			object result = Call(target, best, best.GetParameters().Length == 1 ? new object[] { value } : null);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && best.ReturnType == typeof(IEnumerator) && target.m_GameObject.m_ActiveApplied) Coroutines.Start(target, routine);
			return true;
		}

		// ---- destroy ------------------------------------------------------------------------

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_PendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, delay)));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if ((object)c != null) { DestroyComponent(c); return; }
			obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroying || go.m_Destroyed) return;
			go.m_Destroying = true;
			RefreshActive(go);
			TearDown(go);
			Transform t = go.m_Transform;
			if ((object)t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
			t.m_Parent = null;
		}

		static void TearDown(GameObject go)
		{
			go.m_Destroying = true;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null) FinishBehaviour(mb);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				TearDown(child.m_GameObject);
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			go.m_Destroyed = true;
			s_DeadGameObjects++;
		}

		static void FinishBehaviour(MonoBehaviour mb)
		{
			if (mb.m_Destroyed) return;
			DisableBehaviour(mb);
			Coroutines.StopAll(mb);
			Invokes.Cancel(mb, null);
			if (mb.m_Awoken) Call(mb, Messages(mb).OnDestroy);
			mb.m_Destroyed = true;
			s_DeadBehaviours++;
		}

		static void DestroyComponent(Component c)
		{
			if (c is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + c.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
				return;
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) FinishBehaviour(mb);
			c.m_Destroyed = true;
			if ((object)c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
		}

		static void ApplyDestroys()
		{
			if (s_PendingDestroy.Count == 0) return;
			List<KeyValuePair<Object, double>> due = new List<KeyValuePair<Object, double>>();
			for (int i = s_PendingDestroy.Count - 1; i >= 0; i--)
			{
				if (s_PendingDestroy[i].Value <= Time.s_Time + 1e-9)
				{
					due.Add(s_PendingDestroy[i]);
					s_PendingDestroy.RemoveAt(i);
				}
			}
			for (int i = due.Count - 1; i >= 0; i--) DestroyNow(due[i].Key);
		}

		/// <summary>Destroys every scene root except DontDestroyOnLoad ones and prefabs (scene change).</summary>
		internal static void DestroySceneObjects()
		{
			foreach (GameObject go in s_GameObjects.ToArray())
			{
				if (go.m_Destroyed || go.m_IsPrefab || go.m_DontDestroyOnLoad || (object)go.m_Transform.m_Parent != null) continue;
				DestroyGameObject(go);
			}
		}

		// ---- frame --------------------------------------------------------------------------

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_EnabledState && mb.m_Started;
		}

		static void RunStarts()
		{
			while (s_StartQueue.Count > 0)
			{
				MonoBehaviour[] queue = s_StartQueue.ToArray();
				s_StartQueue.Clear();
				foreach (MonoBehaviour mb in queue)
				{
					mb.m_StartQueued = false;
					if (mb.m_Destroyed || mb.m_Started || !mb.m_EnabledState) continue;
					mb.m_Started = true;
					MethodInfo start = Messages(mb).Start;
					object r = Call(mb, start);
					IEnumerator routine = r as IEnumerator;
					if (routine != null && !mb.m_Destroyed && mb.m_GameObject.m_ActiveApplied) Coroutines.Start(mb, routine);
				}
			}
		}

		enum MessageKind { FixedUpdate, Update, LateUpdate }

		/// <summary>Sends a loop message to every started, enabled, active script (those added meanwhile wait for their Start).</summary>
		static void RunMessage(MessageKind kind)
		{
			int count = s_Behaviours.Count;
			for (int i = 0; i < count && i < s_Behaviours.Count; i++)
			{
				MonoBehaviour mb = s_Behaviours[i];
				if (!Runs(mb)) continue;
				MessageSet set = Messages(mb);
				MethodInfo m = kind == MessageKind.Update ? set.Update : kind == MessageKind.FixedUpdate ? set.FixedUpdate : set.LateUpdate;
				if (m != null) Call(mb, m);
			}
		}

		internal static void Step(float frameTime)
		{
			Compact();
			Input.BeginFrame();
			Time.BeginFrame(frameTime);
			RunStarts();

			// Fixed steps: as many as fit in the scaled time that passed.
			double fixedStep = Time.fixedDeltaTime;
			while (fixedStep > 0 && Time.s_FixedTime + fixedStep <= Time.s_Time + 1e-7)
			{
				Time.s_FixedTime += fixedStep;
				Time.s_InFixedStep = true;
				try
				{
					RunMessage(MessageKind.FixedUpdate);
					Physics.Simulate(Time.fixedDeltaTime);
					Coroutines.ResumeFixed();
				}
				finally
				{
					Time.s_InFixedStep = false;
				}
			}

			RunMessage(MessageKind.Update);

			Invokes.Run();
			Coroutines.ResumeFrame();

			RunMessage(MessageKind.LateUpdate);

			float dt = Time.deltaTime;
			int count = s_GameObjects.Count;
			for (int i = 0; i < count && i < s_GameObjects.Count; i++)
			{
				GameObject go = s_GameObjects[i];
				if (go.m_Destroyed || !go.m_ActiveApplied) continue;
				List<Component> comps = go.m_Components;
				int n = comps.Count;
				for (int j = 0; j < n && j < comps.Count; j++)
				{
					Component c = comps[j];
					if (c.m_Destroyed) continue;
					Behaviour b = c as Behaviour;
					if ((object)b != null && !b.m_Enabled) continue;
					try
					{
						c.EngineUpdate(dt);
					}
					catch (Exception e)
					{
						Debug.LogException(e, c);
					}
				}
			}

			// End of frame.
			Coroutines.ResumeEndOfFrame();
			// Pending destroys, including Destroy calls with no delay made this frame, are applied
			// only after the WaitForEndOfFrame coroutines have resumed, so those coroutines still
			// see the objects alive. Unity applies a plain Destroy after the current Update loop
			// and before rendering, which means end-of-frame coroutines there find the object
			// already gone.
			ApplyDestroys();
			SceneManager.EndOfFrame();
		}

		internal static void Reset()
		{
			// Objects that scripts create while being torn down (in OnDisable/OnDestroy) go too.
			for (int pass = 0; pass < 10 && s_GameObjects.Exists(go => !go.m_Destroyed); pass++)
				foreach (GameObject go in s_GameObjects.ToArray())
					if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null) DestroyGameObject(go);
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_StartQueue.Clear();
			s_PendingDestroy.Clear();
			s_DeadGameObjects = s_DeadBehaviours = 0;
			Coroutines.Clear();
			Invokes.Clear();
		}
	}
}
