// Stand-in for the Unity engine: Component and Behaviour (parts attached to a GameObject).
namespace UnityEngine
{
	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }

		public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.m_Transform; } }

		internal override string GetNameInternal() { return (object)m_GameObject == null ? m_Name : m_GameObject.m_Name; }

		internal override void SetNameInternal(string value)
		{
			if ((object)m_GameObject == null) m_Name = value;
			else m_GameObject.m_Name = value;
		}

		/// <summary>Engine hook: called once per frame after LateUpdate while the object is active (and enabled).</summary>
		internal virtual void EngineUpdate(float deltaTime) { }

		/// <summary>Engine hook: called on a copy made by Instantiate after all its fields are set.</summary>
		internal virtual void OnInstantiated(Component source) { }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
	}

	/// <summary>A component that can be switched on and off.</summary>
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (m_Destroyed || (object)m_GameObject == null) return;
				MonoBehaviour mb = this as MonoBehaviour;
				if ((object)mb != null && m_GameObject.m_ActiveApplied)
				{
					if (value) EngineLoop.EnableBehaviour(mb);
					else EngineLoop.DisableBehaviour(mb);
				}
			}
		}
	}
}
