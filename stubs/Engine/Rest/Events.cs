// Stand-in for the Unity engine: UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent,
// UnityEvent<T0>) and UnityEngine.EventSystems (UIBehaviour, event data, pointer handlers, EventTrigger).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>Base of the events: listeners added at run time.</summary>
	public abstract class UnityEventBase
	{
		internal abstract void ClearListeners();

		public void RemoveAllListeners()
		{
			ClearListeners();
		}

	}

	/// <summary>An event without arguments.</summary>
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		private List<UnityAction> m_Calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			m_Calls.Add(call);
		}

		/// <summary>Calls the listeners in the order they were added.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in m_Calls.ToArray()) call();
		}

		internal override void ClearListeners()
		{
			m_Calls.Clear();
		}

		/// <summary>A copy of the event with the same listeners (for instantiated components).</summary>
		internal UnityEventBase CloneWithListeners()
		{
			UnityEvent copy = (UnityEvent)MemberwiseClone();
			copy.m_Calls = new List<UnityAction>(m_Calls);
			return copy;
		}
	}

	/// <summary>An event with one argument (abstract in the engine; a plain class here).</summary>
	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		private List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			m_Calls.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in m_Calls.ToArray()) call(arg0);
		}

		internal override void ClearListeners()
		{
			m_Calls.Clear();
		}

		/// <summary>A copy of the event with the same listeners (for instantiated components).</summary>
		internal UnityEventBase CloneWithListeners()
		{
			UnityEvent<T0> copy = (UnityEvent<T0>)MemberwiseClone();
			copy.m_Calls = new List<UnityAction<T0>>(m_Calls);
			return copy;
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>Base of the UI components.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public enum EventTriggerType
	{
		PointerDown = 2,
		PointerUp = 3
	}

	/// <summary>Calls the callbacks of its entries for the pointer events a scene binds on its object.</summary>
	public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		[Serializable]
		public class TriggerEvent : UnityEngine.Events.UnityEvent<BaseEventData>
		{
		}

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerDown;
			public TriggerEvent callback = new TriggerEvent();
		}

		private List<Entry> m_Delegates;

		public List<Entry> triggers
		{
			get { return m_Delegates ?? (m_Delegates = new List<Entry>()); }
			set { m_Delegates = value; }
		}

		private void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry entry in triggers)
				if (entry.eventID == id && entry.callback != null) entry.callback.Invoke(eventData);
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			Execute(EventTriggerType.PointerDown, eventData);
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			Execute(EventTriggerType.PointerUp, eventData);
		}
	}

	public class BaseEventData
	{
	}

	/// <summary>A pointer (mouse or touch) event.</summary>
	public class PointerEventData : BaseEventData
	{
	}
}
