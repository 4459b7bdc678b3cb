using UnityEngine;

public class HUDSimulationRate : MonoBehaviour
{
	public float time = 1f;
	public UIBitmapFont texto;

	void Update()
	{
		// While the game is paused the time scale is left at zero.
		if (HUDPause.GamePaused)
		{
			return;
		}

		Time.timeScale = time;
		texto.text = time + " x";
	}
}
