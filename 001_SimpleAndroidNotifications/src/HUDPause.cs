using UnityEngine;

/// <summary>
/// Pause button and panel. GamePaused is set through TGTools.PauseGame; a game scene starts
/// unpaused.
/// </summary>
public class HUDPause : MonoBehaviour
{
	public static bool GamePaused;

	public GameObject pausePanel;

	void Awake()
	{
		GamePaused = false;
		pausePanel.SetActive(false);
	}

	/// <summary>
	/// Pauses or resumes the game and shows the pause panel while paused.
	/// </summary>
	public void onClick()
	{
		HUDClickSound.playClickSound();
		TGTools.PauseGame(!GamePaused);
		pausePanel.SetActive(GamePaused);
	}
}
