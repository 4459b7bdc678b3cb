// Stand-in for the Unity engine: ParticleSystem with its modules (structs writing through to the
// system), MinMaxCurve, MinMaxGradient and the particle enums. Particles are only counted.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemCurveMode
	{
		Constant = 0,
		Curve = 1,
		TwoCurves = 2,
		TwoConstants = 3
	}

	public enum ParticleSystemGradientMode
	{
		Color = 0,
		Gradient = 1,
		TwoColors = 2,
		TwoGradients = 3,
		RandomColor = 4
	}

	public enum ParticleSystemShapeType
	{
		Sphere = 0,
		Hemisphere = 2,
		Cone = 4,
		Box = 5,
		Mesh = 6,
		ConeVolume = 8,
		Circle = 10,
		SingleSidedEdge = 12,
		MeshRenderer = 13,
		SkinnedMeshRenderer = 14,
		BoxShell = 15,
		BoxEdge = 16,
		Donut = 17,
		Rectangle = 18,
		Sprite = 19,
		SpriteRenderer = 20
	}

	/// <summary>
	/// A particle emitter reduced to a count: while playing it emits rateOverTime per second
	/// (after startDelay, for duration seconds unless it loops), Emit(n) adds n, every batch lives
	/// startLifetime seconds, and the count never exceeds maxParticles.
	/// </summary>
	public sealed class ParticleSystem : Component
	{
		// main
		internal bool m_Loop = true;
		internal float m_Duration = 5f;
		internal int m_MaxParticles = 1000;
		internal MinMaxGradient m_StartColor = new MinMaxGradient(new Color(1f, 1f, 1f, 1f));
		internal MinMaxCurve m_StartDelay = new MinMaxCurve(0f);
		internal MinMaxCurve m_StartLifetime = new MinMaxCurve(5f);
		internal bool m_StartSize3D;
		internal MinMaxCurve m_StartSizeX = new MinMaxCurve(1f);
		internal MinMaxCurve m_StartSizeY = new MinMaxCurve(1f);
		internal MinMaxCurve m_StartSizeZ = new MinMaxCurve(1f);
		internal MinMaxCurve m_StartSpeed = new MinMaxCurve(5f);
		internal bool m_PlayOnAwake = true;
		// emission
		internal bool m_EmissionEnabled = true;
		internal MinMaxCurve m_RateOverTime = new MinMaxCurve(10f);
		// shape
		internal ParticleSystemShapeType m_ShapeType = ParticleSystemShapeType.Cone;
		internal Vector3 m_ShapeScale = new Vector3(1f, 1f, 1f);
		// colour over lifetime
		internal bool m_ColorOverLifetimeEnabled;
		internal MinMaxGradient m_ColorOverLifetime = new MinMaxGradient(new Gradient());

		private bool m_Playing;
		private bool m_Controlled;
		private bool m_Awoken;
		private float m_Time;
		private float m_EmitCarry;
		private List<float[]> m_Batches = new List<float[]>(); // { count, seconds left }

		/// <summary>A copy gets its own gradients and starts without particles.</summary>
		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_StartColor = m_StartColor.Copy();
			m_ColorOverLifetime = m_ColorOverLifetime.Copy();
			m_Batches = new List<float[]>();
			m_Playing = m_Controlled = m_Awoken = false;
			m_Time = m_EmitCarry = 0f;
		}

		public MainModule main { get { return new MainModule(this); } }

		public EmissionModule emission { get { return new EmissionModule(this); } }

		public ShapeModule shape { get { return new ShapeModule(this); } }

		public ColorOverLifetimeModule colorOverLifetime { get { return new ColorOverLifetimeModule(this); } }

		public bool isPlaying { get { return m_Playing; } }

		public int particleCount
		{
			get
			{
				float n = 0f;
				foreach (float[] b in m_Batches) n += b[0];
				return (int)n;
			}
		}

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem ps in Targets(withChildren)) ps.PlaySelf();
		}

		public void Stop() { Stop(true); }

		/// <summary>Stops emitting; the particles there are live out their lifetime.</summary>
		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem ps in Targets(withChildren))
			{
				ps.m_Controlled = true;
				ps.m_Playing = false;
				ps.m_Time = 0f;
				ps.m_EmitCarry = 0f;
			}
		}

		/// <summary>Emits count particles at once, whether playing or not.</summary>
		public void Emit(int count)
		{
			AddParticles(count);
		}

		private void PlaySelf()
		{
			m_Controlled = true;
			if (m_Playing) return;
			m_Playing = true;
			m_Time = 0f;
			m_EmitCarry = 0f;
		}

		private List<ParticleSystem> Targets(bool withChildren)
		{
			List<ParticleSystem> list = new List<ParticleSystem>();
			list.Add(this);
			if (withChildren)
			{
				foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
					if ((object)ps != this) list.Add(ps);
			}
			return list;
		}

		private void AddParticles(float count)
		{
			if (count <= 0f) return;
			float room = m_MaxParticles - particleCount;
			if (count > room) count = room;
			if (count <= 0f) return;
			m_Batches.Add(new float[] { count, m_StartLifetime.Value });
		}

		internal override void EngineUpdate(float deltaTime)
		{
			if (!m_Awoken)
			{
				m_Awoken = true;
				if (m_PlayOnAwake && !m_Controlled) PlaySelf();
			}
			float dt = deltaTime;

			for (int i = m_Batches.Count - 1; i >= 0; i--)
			{
				m_Batches[i][1] -= dt;
				if (m_Batches[i][1] <= 0f) m_Batches.RemoveAt(i);
			}

			if (!m_Playing) return;
			float before = m_Time - m_StartDelay.Value;
			m_Time += dt;
			float after = m_Time - m_StartDelay.Value;
			if (after <= 0f) return;
			float from = MathF.Max(before, 0f);
			float to = m_Loop ? after : MathF.Min(after, m_Duration);
			if (m_EmissionEnabled && to > from)
			{
				m_EmitCarry += m_RateOverTime.Value * (to - from);
				int whole = (int)m_EmitCarry;
				if (whole > 0)
				{
					m_EmitCarry -= whole;
					AddParticles(whole);
				}
			}
			if (!m_Loop && after >= m_Duration && particleCount == 0) m_Playing = false;
		}

		/// <summary>Main settings of the system; a copy writes through to the system.</summary>
		public struct MainModule
		{
			private readonly ParticleSystem m_PS;

			internal MainModule(ParticleSystem ps) { m_PS = ps; }

			public bool loop { get { return m_PS.m_Loop; } set { m_PS.m_Loop = value; } }
			public bool playOnAwake { get { return m_PS.m_PlayOnAwake; } set { m_PS.m_PlayOnAwake = value; } }
			public int maxParticles { get { return m_PS.m_MaxParticles; } set { m_PS.m_MaxParticles = value; } }
			public MinMaxGradient startColor { get { return m_PS.m_StartColor; } set { m_PS.m_StartColor = value; } }
			public MinMaxCurve startDelay { get { return m_PS.m_StartDelay; } set { m_PS.m_StartDelay = value; } }
			public MinMaxCurve startLifetime { get { return m_PS.m_StartLifetime; } set { m_PS.m_StartLifetime = value; } }
			public bool startSize3D { get { return m_PS.m_StartSize3D; } set { m_PS.m_StartSize3D = value; } }
			/// <summary>The uniform start size; the same value as startSizeX.</summary>
			public MinMaxCurve startSize { get { return m_PS.m_StartSizeX; } set { m_PS.m_StartSizeX = value; } }
			public MinMaxCurve startSizeX { get { return m_PS.m_StartSizeX; } set { m_PS.m_StartSizeX = value; } }
			public MinMaxCurve startSizeY { get { return m_PS.m_StartSizeY; } set { m_PS.m_StartSizeY = value; } }
			public MinMaxCurve startSizeZ { get { return m_PS.m_StartSizeZ; } set { m_PS.m_StartSizeZ = value; } }
			public MinMaxCurve startSpeed { get { return m_PS.m_StartSpeed; } set { m_PS.m_StartSpeed = value; } }
		}

		/// <summary>Emission settings; a copy writes through to the system.</summary>
		public struct EmissionModule
		{
			private readonly ParticleSystem m_PS;

			internal EmissionModule(ParticleSystem ps) { m_PS = ps; }

			public bool enabled { get { return m_PS.m_EmissionEnabled; } set { m_PS.m_EmissionEnabled = value; } }
			public MinMaxCurve rateOverTime { get { return m_PS.m_RateOverTime; } set { m_PS.m_RateOverTime = value; } }
		}

		/// <summary>Emitter shape; a copy writes through to the system.</summary>
		public struct ShapeModule
		{
			private readonly ParticleSystem m_PS;

			internal ShapeModule(ParticleSystem ps) { m_PS = ps; }

			public ParticleSystemShapeType shapeType { get { return m_PS.m_ShapeType; } set { m_PS.m_ShapeType = value; } }
			public Vector3 scale { get { return m_PS.m_ShapeScale; } set { m_PS.m_ShapeScale = value; } }
		}

		/// <summary>Colour over the particles' lifetime; a copy writes through to the system.</summary>
		public struct ColorOverLifetimeModule
		{
			private readonly ParticleSystem m_PS;

			internal ColorOverLifetimeModule(ParticleSystem ps) { m_PS = ps; }

			public bool enabled { get { return m_PS.m_ColorOverLifetimeEnabled; } set { m_PS.m_ColorOverLifetimeEnabled = value; } }
			public MinMaxGradient color { get { return m_PS.m_ColorOverLifetime; } set { m_PS.m_ColorOverLifetime = value; } }
		}

		/// <summary>A value given as a constant, two constants, a curve or two curves.</summary>
		public struct MinMaxCurve
		{
			private ParticleSystemCurveMode m_Mode;
			private float m_CurveMultiplier;
			private AnimationCurve m_CurveMin;
			private AnimationCurve m_CurveMax;
			private float m_ConstantMin;
			private float m_ConstantMax;

			public MinMaxCurve(float constant)
			{
				m_Mode = ParticleSystemCurveMode.Constant;
				m_CurveMultiplier = 0f;
				m_CurveMin = null;
				m_CurveMax = null;
				m_ConstantMin = 0f;
				m_ConstantMax = constant;
			}

			public ParticleSystemCurveMode mode { get { return m_Mode; } set { m_Mode = value; } }

			/// <summary>The single constant; it shares its value with constantMax.</summary>
			public float constant { get { return m_ConstantMax; } set { m_ConstantMax = value; } }

			public float constantMin { get { return m_ConstantMin; } set { m_ConstantMin = value; } }

			public float constantMax { get { return m_ConstantMax; } set { m_ConstantMax = value; } }

			/// <summary>The value at `time` (0..1); between two constants or curves at the middle.</summary>
			public float Evaluate(float time) { return Evaluate(time, 0.5f); }

			public float Evaluate(float time, float lerpFactor)
			{
				switch (m_Mode)
				{
					case ParticleSystemCurveMode.Constant:
						return m_ConstantMax;
					case ParticleSystemCurveMode.TwoConstants:
						return m_ConstantMin + (m_ConstantMax - m_ConstantMin) * lerpFactor;
					case ParticleSystemCurveMode.Curve:
						return m_CurveMax != null ? m_CurveMax.Evaluate(time) * m_CurveMultiplier : 0f;
					default:
						float a = m_CurveMin != null ? m_CurveMin.Evaluate(time) : 0f;
						float b = m_CurveMax != null ? m_CurveMax.Evaluate(time) : 0f;
						return (a + (b - a) * lerpFactor) * m_CurveMultiplier;
				}
			}

			/// <summary>The representative value the counting simulation uses.</summary>
			internal float Value { get { return Evaluate(0f); } }

			public static implicit operator MinMaxCurve(float constant)
			{
				return new MinMaxCurve(constant);
			}
		}

		/// <summary>A colour given as one colour, two colours, a gradient or two gradients.</summary>
		public struct MinMaxGradient
		{
			private ParticleSystemGradientMode m_Mode;
			private Gradient m_GradientMax;
			private Color m_ColorMax;

			public MinMaxGradient(Color color)
			{
				m_Mode = ParticleSystemGradientMode.Color;
				m_GradientMax = null;
				m_ColorMax = color;
			}

			public MinMaxGradient(Gradient gradient)
			{
				m_Mode = ParticleSystemGradientMode.Gradient;
				m_GradientMax = gradient;
				m_ColorMax = new Color(0f, 0f, 0f, 0f);
			}

			public ParticleSystemGradientMode mode { get { return m_Mode; } set { m_Mode = value; } }

			/// <summary>The single colour; it shares its value with colorMax.</summary>
			public Color color { get { return m_ColorMax; } set { m_ColorMax = value; } }

			/// <summary>The single gradient; it is the same object as gradientMax.</summary>
			public Gradient gradient { get { return m_GradientMax; } set { m_GradientMax = value; } }

			/// <summary>A copy with gradients of its own (for instantiated systems).</summary>
			internal MinMaxGradient Copy()
			{
				MinMaxGradient copy = this;
				copy.m_GradientMax = CopyGradient(m_GradientMax);
				return copy;
			}

			private static Gradient CopyGradient(Gradient g)
			{
				if (g == null) return null;
				Gradient copy = new Gradient();
				copy.SetKeys(g.colorKeys, g.alphaKeys);
				copy.mode = g.mode;
				return copy;
			}
		}
	}
}
