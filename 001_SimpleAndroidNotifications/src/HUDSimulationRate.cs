using UnityEngine;

/// <summary>
/// Simulation-rate widget: time is the multiplier applied to the game's time scale and shown as
/// "&lt;time&gt; x". While the game is paused the time scale is left at zero.
/// </summary>
public class HUDSimulationRate : MonoBehaviour
{
	public float time = 1f;
	public UIBitmapFont texto;

	void Update()
	{
		if (HUDPause.GamePaused)
		{
			return;
		}

		Time.timeScale = time;
		texto.text = time + " x";
	}
}
