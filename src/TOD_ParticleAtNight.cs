/*
 * Fades the required particle system's emission rate toward its starting rate during night, and
 * toward zero otherwise, through SetEmissionRateOverTime.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class TOD_ParticleAtNight : MonoBehaviour
{
	public float fadeTime = 1f;

	private float lerpTime;
	private ParticleSystem particleComponent;
	private float particleEmission;

	protected void Start()
	{
		particleComponent = GetComponent<ParticleSystem>();
		var emission = particleComponent.emission;
		// The emission module's constant rate is kept as the full-strength target for the fade.
		particleEmission = emission.rateOverTime.constant;
		particleComponent.SetEmissionRateOverTime(TOD_Sky.Instance.IsNight ? particleEmission : 0f);
	}

	protected void Update()
	{
		int dir = TOD_Sky.Instance.IsNight ? 1 : -1;
		// lerpTime starts at 0, so emission ramps up; with fadeTime 1, half a second of night
		// gives half the rate.
		lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
		particleComponent.SetEmissionRateOverTime(Mathf.Lerp(0f, particleEmission, lerpTime));
	}
}
