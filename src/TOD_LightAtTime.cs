/*
 * Sets the Light intensity each frame from a curve of the sky's hour: by default 0 at hours 0 and
 * 24, and 1 at 12. Zero intensity disables the light.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class TOD_LightAtTime : MonoBehaviour
{
	public AnimationCurve Intensity = new AnimationCurve
	{
		keys = new Keyframe[]
		{
			new Keyframe(0f, 0f),
			new Keyframe(12f, 1f),
			new Keyframe(24f, 0f)
		}
	};

	private Light lightComponent;

	protected void Start()
	{
		lightComponent = GetComponent<Light>();
	}

	protected void Update()
	{
		lightComponent.intensity = Intensity.Evaluate(TOD_Sky.Instance.Cycle.Hour);
		lightComponent.enabled = (lightComponent.intensity > 0f);
	}
}
