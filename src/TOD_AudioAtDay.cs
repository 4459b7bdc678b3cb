/*
 * Fades the required AudioSource toward its inspector volume while the sky reports day, and toward
 * silence otherwise, disabling it at zero.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TOD_AudioAtDay : MonoBehaviour
{
	public float fadeTime = 1f;

	private float lerpTime;
	private AudioSource audioComponent;
	private float audioVolume;

	protected void Start()
	{
		audioComponent = GetComponent<AudioSource>();
		audioVolume = audioComponent.volume;
		audioComponent.enabled = TOD_Sky.Instance.IsDay;
	}

	protected void Update()
	{
		int dir = TOD_Sky.Instance.IsDay ? 1 : -1;
		// lerpTime starts at 0, so sound fades in; with fadeTime 1, half a second of day gives
		// half volume.
		lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
		audioComponent.volume = Mathf.Lerp(0f, audioVolume, lerpTime);
		audioComponent.enabled = (audioComponent.volume > 0f);
	}
}
