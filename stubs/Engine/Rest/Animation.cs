// Stand-in for the Unity engine: legacy Animation, AnimationState, AnimationClip, PlayMode and the
// Animator (a trigger's clip sends its animation events). Clips carry a length; states keep time, nothing is posed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An animation clip: name, length and frame rate; it holds no curves.</summary>
	public sealed class AnimationClip : Object
	{
		private float m_Length;

		/// <summary>Length in seconds (set by the host through SetLength).</summary>
		public float length
		{
			get { return m_Length; }
		}

		public float frameRate { get; set; } = 30f;

		/// <summary>Host hook: the engine reads the length from the clip's curves; here it is set.</summary>
		public void SetLength(float seconds)
		{
			m_Length = seconds < 0f ? 0f : seconds;
		}
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	/// <summary>
	/// A clip on an Animation: time runs by speed x deltaTime while enabled. Once/Clamp/Default stop
	/// at the end they run towards (time held there); ClampForever holds and keeps playing;
	/// Loop and PingPong keep counting, so normalizedTime grows past 1 as in the engine.
	/// </summary>
	public sealed class AnimationState
	{
		private float m_Time;

		internal AnimationState(string name, AnimationClip clip)
		{
			this.name = name;
			this.clip = clip;
		}

		public string name { get; set; }

		public AnimationClip clip { get; private set; }

		public float length
		{
			get { return clip != null ? clip.length : 0f; }
		}

		/// <summary>Time in seconds.</summary>
		public float time
		{
			get { return m_Time; }
			set { m_Time = value; }
		}

		/// <summary>Time as a fraction of the length.</summary>
		public float normalizedTime
		{
			get { float l = length; return l > 0f ? m_Time / l : 0f; }
			set { m_Time = value * length; }
		}

		public float speed { get; set; } = 1f;

		public float weight { get; set; } = 1f;

		public int layer { get; set; }

		/// <summary>True while the state plays.</summary>
		public bool enabled { get; set; }

		public WrapMode wrapMode { get; set; }

		internal WrapMode EffectiveWrap
		{
			get
			{
				return wrapMode == WrapMode.Default ? WrapMode.Once : wrapMode;
			}
		}

		internal AnimationState Clone()
		{
			AnimationState copy = (AnimationState)MemberwiseClone();
			return copy;
		}

		internal void Advance(float deltaTime)
		{
			if (!enabled) return;
			m_Time += speed * deltaTime;
			float l = length;
			switch (EffectiveWrap)
			{
				case WrapMode.Loop:
				case WrapMode.PingPong:
					break;
				case WrapMode.ClampForever:
					if (m_Time > l) m_Time = l;
					if (m_Time < 0f) m_Time = 0f;
					break;
				default:
					if (speed > 0f && m_Time >= l) { m_Time = l; enabled = false; }
					else if (speed < 0f && m_Time <= 0f) { m_Time = 0f; enabled = false; }
					break;
			}
		}
	}

	/// <summary>The legacy animation component: named states of clips, played by name.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		private List<AnimationState> m_States = new List<AnimationState>();

		/// <summary>A copy gets its own states.</summary>
		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			List<AnimationState> states = new List<AnimationState>();
			foreach (AnimationState st in m_States) states.Add(st.Clone());
			m_States = states;
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in m_States)
					if (s.name == name) return s;
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			RemoveState(newName);
			m_States.Add(new AnimationState(newName, clip));
		}

		/// <summary>Adds the frames firstFrame..lastFrame of the clip as a new clip named newName.</summary>
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame = false)
		{
			if (clip == null) return;
			AnimationClip part = new AnimationClip { name = newName, frameRate = clip.frameRate };
			float rate = clip.frameRate > 0f ? clip.frameRate : 30f;
			part.SetLength((lastFrame - firstFrame + (addLoopFrame ? 1 : 0)) / rate);
			AddClip(part, newName);
		}

		private void RemoveState(string name)
		{
			m_States.RemoveAll(s => s.name == name);
		}

		/// <summary>
		/// Plays the named state from its current time (stopping the others of its layer). A state
		/// that ran to its end forwards starts again from the beginning, as the engine rewinds it.
		/// </summary>
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in m_States)
			{
				if (s == state) continue;
				if (mode == PlayMode.StopAll || s.layer == state.layer) s.enabled = false;
			}
			if (!state.enabled && state.speed > 0f && state.length > 0f && state.time >= state.length
				&& state.EffectiveWrap != WrapMode.ClampForever)
				state.time = 0f;
			state.enabled = true;
			return true;
		}

		/// <summary>Stops the named state and rewinds it.</summary>
		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s == null) return;
			s.enabled = false;
			s.time = 0f;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<AnimationState>(m_States).GetEnumerator();
		}

		internal override void EngineUpdate(float deltaTime)
		{
			foreach (AnimationState s in m_States) s.Advance(deltaTime);
		}
	}

	/// <summary>
	/// The animator: a trigger plays the clip the host gave it, whose animation events call their
	/// methods on the object's scripts at their times.
	/// </summary>
	public class Animator : Behaviour
	{
		private Dictionary<string, List<KeyValuePair<float, string>>> m_ClipEvents = new Dictionary<string, List<KeyValuePair<float, string>>>();
		private List<KeyValuePair<float, string>> m_Playing;
		private float m_Time;

		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_ClipEvents = new Dictionary<string, List<KeyValuePair<float, string>>>(m_ClipEvents);
			m_Playing = null;
		}

		internal void AddEvent(string trigger, float time, string functionName)
		{
			if (!m_ClipEvents.ContainsKey(trigger)) m_ClipEvents[trigger] = new List<KeyValuePair<float, string>>();
			m_ClipEvents[trigger].Add(new KeyValuePair<float, string>(time, functionName));
		}

		public void SetTrigger(string name)
		{
			if (!m_ClipEvents.TryGetValue(name, out m_Playing)) return;
			m_Time = 0f;
		}

		internal override void EngineUpdate(float deltaTime)
		{
			if (m_Playing == null) return;
			List<KeyValuePair<float, string>> playing = m_Playing;
			float from = m_Time;
			m_Time += deltaTime;
			bool ended = true;
			foreach (KeyValuePair<float, string> e in playing)
			{
				if (e.Key >= from && e.Key < m_Time) gameObject.SendMessage(e.Value, null, SendMessageOptions.RequireReceiver);
				if (e.Key >= m_Time) ended = false;
			}
			if (ended && m_Playing == playing) m_Playing = null;
		}
	}
}
