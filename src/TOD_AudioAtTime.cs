/*
 * Sets the AudioSource volume each frame from a curve of the sky's hour: by default 0 at hours 0
 * and 24, and 1 at 12. Zero volume disables the source.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TOD_AudioAtTime : MonoBehaviour
{
	public AnimationCurve Volume = new AnimationCurve
	{
		keys = new Keyframe[]
		{
			new Keyframe(0f, 0f),
			new Keyframe(12f, 1f),
			new Keyframe(24f, 0f)
		}
	};

	private AudioSource audioComponent;

	protected void Start()
	{
		audioComponent = GetComponent<AudioSource>();
	}

	protected void Update()
	{
		audioComponent.volume = Volume.Evaluate(TOD_Sky.Instance.Cycle.Hour);
		audioComponent.enabled = (audioComponent.volume > 0f);
	}
}
