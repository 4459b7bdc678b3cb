using UnityEngine;
using TMPro;

// Its OK button hides it again.
public class PilotMessageBox : MonoBehaviour
{
	public TextMeshProUGUI messageText;

	public void ShowMessage(string message)
	{
		messageText.text = message;
		gameObject.SetActive(true);
	}
}
