using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mission list of the menu. Its content holds one button per mission of the shown family,
/// in flight-number order (the first child is flight 1).
/// </summary>
public class FlightMissionScrollManager : MonoBehaviour
{
	/// <summary>
	/// Set by SaveCustomRoute after a save, asking for the last selected mission
	/// (SELECTED_MISSION_FLIGHT_NUMBER) to be shown. This list keeps no selection, so nothing reads
	/// it here.
	/// </summary>
	[HideInInspector]
	public bool useLastSelectedMissionToggle;

	public RectTransform scrollContent;

	/// <summary>
	/// Refreshes the list for the family bundle: a mission's button can be pressed when its
	/// MISSION_UNLOCKED_bundle_flight flag is set; the first flight of a family is always open.
	/// </summary>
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
