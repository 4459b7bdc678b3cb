/*
 * Toggles the pause through TGTools, and the panel then follows GamePaused as it stands after that
 * call.
 */
using UnityEngine;

public class HUDPause : MonoBehaviour
{
	public static bool GamePaused;

	public GameObject pausePanel;

	void Awake()
	{
		GamePaused = false;
		pausePanel.SetActive(false);
	}

	public void onClick()
	{
		HUDClickSound.playClickSound();
		TGTools.PauseGame(!GamePaused);
		pausePanel.SetActive(GamePaused);
	}
}
