using UnityEngine;
using TMPro;

/// <summary>
/// Panel that shows a short message to the player; its OK button hides it again.
/// </summary>
public class PilotMessageBox : MonoBehaviour
{
	public TextMeshProUGUI messageText;

	public void ShowMessage(string message)
	{
		messageText.text = message;
		gameObject.SetActive(true);
	}
}
