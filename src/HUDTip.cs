/*
 * Shows tips on one shared panel through the last awakened instance; calls made with no instance
 * are dropped.
 */
using TMPro;
using UnityEngine;

public class HUDTip : MonoBehaviour
{
	public GameObject panel;
	public TextMeshProUGUI text;
	public float showTime = 4f;

	private static HUDTip instance;

	void Awake()
	{
		instance = this;
		panel.SetActive(false);
	}

	public static void setText(string tip)
	{
		if (instance == null)
		{
			return;
		}

		instance.text.text = tip;
		instance.panel.SetActive(true);
		// A new tip restarts the time it stays on screen.
		instance.CancelInvoke("hide");
		// Invoke runs on scaled time, so the tip stays up while the game is paused.
		instance.Invoke("hide", instance.showTime);
	}

	void hide()
	{
		panel.SetActive(false);
	}
}
