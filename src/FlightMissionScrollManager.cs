using UnityEngine;
using UnityEngine.UI;

// The mission list of the menu: one button per mission of the shown family, in flight-number
// order (the first child is flight 1).
public class FlightMissionScrollManager : MonoBehaviour
{
	// Set by SaveCustomRoute after a save; this list keeps no selection, so nothing reads it here.
	[HideInInspector]
	public bool useLastSelectedMissionToggle;

	public RectTransform scrollContent;

	private void Start()
	{
		StartUpdateScrollItems(PlayerPrefs.GetString("SELECTED_MISSION_BUNDLE"));
	}

	// A family button: the family becomes the selected one and its list is shown.
	public void ShowFamily(string bundle)
	{
		PlayerPrefs.SetString("SELECTED_MISSION_BUNDLE", bundle);
		StartUpdateScrollItems(bundle);
	}

	// A mission's button can be pressed when its MISSION_UNLOCKED_bundle_flight flag is set; the
	// first flight of a family is always open.
	public void StartUpdateScrollItems(string bundle)
	{
		for (int i = 0; i < scrollContent.childCount; i++)
		{
			int flightNumber = i + 1;
			bool unlocked = flightNumber == 1 || PlayerPrefs.GetInt("MISSION_UNLOCKED_" + bundle + "_" + flightNumber) == 1;
			scrollContent.GetChild(i).GetComponent<Button>().interactable = unlocked;
		}
	}
}
