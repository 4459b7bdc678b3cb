/*
 * Shows one message panel for the route editor. Every message first goes through Show, which sets
 * the text, hides the three choice buttons and makes OK only close the panel. The save and delete
 * questions then reveal their own buttons through ShowChoice, each wired to an action of
 * saveButton. So saveButton must be assigned before either question is shown.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Message panel of the GPS route editor.
public class MessageBox : MonoBehaviour
{
	public enum MessageType
	{
		TwoAirports,
		FirstAirport,
		LastAirport,
		DifferentAirport,
		SaveNewOrOverwrite,
		ConfirmDelete,
		MissionDeleted
	}

	public TextMeshProUGUI messageText;

	// Closes the panel; on a question it answers no.
	public Button okButton;
	public Button saveNewButton;
	public Button overwriteButton;
	public Button deleteButton;

	[HideInInspector]
	public SaveCustomRoute saveButton;

	public void ShowMessage(MessageType type)
	{
		switch (type)
		{
			case MessageType.TwoAirports:
				Show("A route needs at least two points.");
				break;
			case MessageType.FirstAirport:
				Show("The route must start at an airport or heliport.");
				break;
			case MessageType.LastAirport:
				Show("The route must end at an airport or heliport.");
				break;
			case MessageType.DifferentAirport:
				Show("The route must end at a different airport.");
				break;
			case MessageType.SaveNewOrOverwrite:
				Show("Save as a new route or overwrite the selected route?");
				ShowChoice(saveNewButton, saveButton.SaveCurrentAsNewMission);
				ShowChoice(overwriteButton, saveButton.OverwriteCustomMission);
				break;
			case MessageType.ConfirmDelete:
				Show("Delete the selected route?");
				ShowChoice(deleteButton, saveButton.DeleteMission);
				break;
			case MessageType.MissionDeleted:
				Show("Route deleted.");
				break;
		}
	}

	public void ShowRouteSavedMessage(string text)
	{
		// The route's text gets " SAVED" appended, so "Route 3" shows as "Route 3 SAVED".
		Show(text + " SAVED");
	}

	private void Show(string text)
	{
		messageText.text = text;
		// Hiding the choice buttons here means a plain message shown after a question offers only
		// OK.
		saveNewButton.gameObject.SetActive(false);
		overwriteButton.gameObject.SetActive(false);
		deleteButton.gameObject.SetActive(false);
		// OK is reused for every message, so its old listeners are cleared first; otherwise each
		// call would stack another Close.
		okButton.onClick.RemoveAllListeners();
		okButton.onClick.AddListener(Close);
		gameObject.SetActive(true);
	}

	// The panel closes before the choice runs, so a message the choice shows stays open.
	private void ShowChoice(Button button, UnityAction choice)
	{
		// The button serves every showing of its question, so earlier actions are removed and a
		// click runs the choice once.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(() =>
		{
			Close();
			choice();
		});
		button.gameObject.SetActive(true);
	}

	private void Close()
	{
		gameObject.SetActive(false);
	}
}
