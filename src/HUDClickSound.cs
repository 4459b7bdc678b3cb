/*
 * Plays the click through the last awakened instance, recomputing the volume as master times
 * effects before each play; silent without an instance.
 */
using UnityEngine;

public class HUDClickSound : MonoBehaviour
{
	public AudioSource clickSound;

	private static HUDClickSound instance;

	void Awake()
	{
		instance = this;
	}

	public static void playClickSound()
	{
		if (instance == null)
		{
			return;
		}

		instance.clickSound.volume = AudioSettings.masterVolumeValue * AudioSettings.sfxVolumeValue;
		instance.clickSound.Play();
	}
}
