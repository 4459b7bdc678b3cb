/*
 * Fades the required Light toward its inspector intensity while the sky reports day, and toward
 * zero otherwise, disabling it at zero.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class TOD_LightAtDay : MonoBehaviour
{
	public float fadeTime = 1f;

	private float lerpTime;
	private Light lightComponent;
	private float lightIntensity;

	protected void Start()
	{
		lightComponent = GetComponent<Light>();
		lightIntensity = lightComponent.intensity;
		lightComponent.enabled = TOD_Sky.Instance.IsDay;
	}

	protected void Update()
	{
		int dir = TOD_Sky.Instance.IsDay ? 1 : -1;
		// lerpTime starts at 0, so light fades in; with fadeTime 2, one second of day gives half
		// intensity.
		lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
		lightComponent.intensity = Mathf.Lerp(0f, lightIntensity, lerpTime);
		lightComponent.enabled = (lightComponent.intensity > 0f);
	}
}
