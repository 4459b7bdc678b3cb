/*
 * Sets the particle system's emission rate each frame from a curve of the sky's hour: by default 0
 * at hours 0 and 24, and 1 at 12.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class TOD_ParticleAtTime : MonoBehaviour
{
	public AnimationCurve Emission = new AnimationCurve
	{
		keys = new Keyframe[]
		{
			new Keyframe(0f, 0f),
			new Keyframe(12f, 1f),
			new Keyframe(24f, 0f)
		}
	};

	private ParticleSystem particleComponent;

	protected void Start()
	{
		particleComponent = GetComponent<ParticleSystem>();
	}

	protected void Update()
	{
		particleComponent.SetEmissionRateOverTime(Emission.Evaluate(TOD_Sky.Instance.Cycle.Hour));
	}
}
