// Stand-in for the Unity engine: AudioSource, AudioClip, AudioRolloffMode, AudioListener. Sources
// keep their state and play time; nothing is heard.
using System;

namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic = 0,
		Linear = 1,
		Custom = 2
	}

	/// <summary>A sound: a name and a length; it holds no samples.</summary>
	public sealed class AudioClip : Object
	{
		private AudioClip() { }

		public float length
		{
			get { return frequency > 0 ? (float)samples / frequency : 0f; }
		}

		public int samples { get; private set; }

		public int frequency { get; private set; }

		/// <summary>Makes a clip of lengthSamples samples per channel at frequency samples per second.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.samples = lengthSamples;
			clip.frequency = frequency;
			return clip;
		}
	}

	/// <summary>The listener; it keeps nothing.</summary>
	public class AudioListener : Behaviour
	{
	}

	/// <summary>
	/// A sound source: Play/Stop with a play time that advances by deltaTime x pitch each
	/// frame; a clip that does not loop stops at its end. playOnAwake plays the clip at the first
	/// frame unless the game already started or stopped the source.
	/// </summary>
	public class AudioSource : Behaviour
	{
		private float m_Volume = 1f;
		private float m_Pitch = 1f;
		private bool m_Playing;
		private float m_Time;
		private float m_Delay;
		private bool m_Controlled;
		private bool m_Awoken;

		/// <summary>A copy starts fresh: not playing, waiting for its first frame.</summary>
		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_Playing = false;
			m_Time = 0f;
			m_Delay = 0f;
			m_Controlled = false;
			m_Awoken = false;
		}

		public AudioClip clip { get; set; }

		/// <summary>Volume, kept within 0..1.</summary>
		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = value < 0f ? 0f : (value > 1f ? 1f : value); }
		}

		/// <summary>Pitch, kept within -3..3.</summary>
		public float pitch
		{
			get { return m_Pitch; }
			set { m_Pitch = value < -3f ? -3f : (value > 3f ? 3f : value); }
		}

		public bool loop { get; set; }

		public bool playOnAwake { get; set; } = true;

		public float spatialBlend { get; set; }

		public float minDistance { get; set; } = 1f;

		public float maxDistance { get; set; } = 500f;

		public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;

		public float dopplerLevel { get; set; } = 1f;

		public float spread { get; set; }

		public bool isPlaying
		{
			get { return Active && m_Playing && m_Delay <= 0f; }
		}

		/// <summary>A disabled source or one on an inactive object does not play, as in the engine.</summary>
		private bool Active
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		public void Play()
		{
			m_Controlled = true;
			if (clip == null || !Active) return;
			m_Time = 0f;
			m_Delay = 0f;
			m_Playing = true;
		}

		public void Stop()
		{
			m_Controlled = true;
			m_Playing = false;
			m_Time = 0f;
			m_Delay = 0f;
		}

		internal override void EngineUpdate(float deltaTime)
		{
			if (!m_Awoken)
			{
				m_Awoken = true;
				if (playOnAwake && !m_Controlled && clip != null) Play();
			}
			if (!m_Playing) return;
			if (m_Delay > 0f)
			{
				m_Delay -= deltaTime;
				return;
			}
			if (clip == null)
			{
				m_Playing = false;
				return;
			}
			m_Time += deltaTime * MathF.Abs(m_Pitch);
			float length = clip.length;
			if (length > 0f && m_Time >= length)
			{
				if (loop) m_Time %= length;
				else { m_Playing = false; m_Time = 0f; }
			}
		}
	}
}
