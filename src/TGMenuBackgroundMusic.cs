/*
 * Plays menu music and a repeating chime, matching both volumes each frame to the static audio
 * settings as channel volume times master volume.
 */
using UnityEngine;

public class TGMenuBackgroundMusic : MonoBehaviour
{
	public AudioSource chime;

	public AudioSource mainMenuSound;

	private float time;

	private float randomChime = 100f;

	private void Start()
	{
		// The first chime comes after 5 seconds, and later gaps are whole seconds from 40 to 59.
		randomChime = 5f;
	}

	private void Update()
	{
		time += Time.deltaTime;
		// The volume is assigned only on change, so new settings apply on the next frame.
		if (chime.volume != AudioSettings.sfxVolumeValue * AudioSettings.masterVolumeValue)
		{
			chime.volume = AudioSettings.sfxVolumeValue * AudioSettings.masterVolumeValue;
		}
		if (mainMenuSound.volume != AudioSettings.musicVolumeValue * AudioSettings.masterVolumeValue)
		{
			mainMenuSound.volume = AudioSettings.musicVolumeValue * AudioSettings.masterVolumeValue;
		}
		if (time > randomChime)
		{
			randomChime = Random.Range(40, 60);
			time = 0f;
			chime.Play();
		}
	}

	public void stopAllSounds()
	{
		mainMenuSound.Stop();
		chime.Stop();
	}
}
