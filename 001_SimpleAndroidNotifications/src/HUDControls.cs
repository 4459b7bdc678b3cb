using TMPro;
using UnityEngine;

/// <summary>
/// The flight HUD: the mission completed / failed panel, the centre-view button of the orbit
/// camera and the simulation-rate widget.
/// </summary>
public class HUDControls : MonoBehaviour
{
	/// <summary>
	/// Set by the centre-view button; TGMouseOrbit eases the view back and clears it.
	/// </summary>
	[HideInInspector]
	public bool CenterViewEventClicked;

	/// <summary>
	/// Shown by TGMouseOrbit when the orbit view is off centre.
	/// </summary>
	public GameObject CenterViewBtn;

	/// <summary>
	/// Panel shown when the mission ends, completed or failed.
	/// </summary>
	public GameObject HudCompletedMission;
	public TextMeshProUGUI missionStatusText;

	/// <summary>
	/// Object holding the HUDSimulationRate.
	/// </summary>
	public GameObject simulationTime;

	private FSHUDTipMessages tipMessages = new FSHUDTipMessages();

	void Start()
	{
		CenterViewBtn.SetActive(false);
		HudCompletedMission.SetActive(false);
	}

	/// <summary>
	/// Shows the end-of-mission panel with a completed or failed message. The callers always pass
	/// false as the second value; it changes nothing here.
	/// </summary>
	public void setMissionStatus(bool completed, bool b)
	{
		HudCompletedMission.SetActive(true);
		missionStatusText.text = tipMessages.GetRandomMessage(completed ? FSHUDTipMessages.MessageType.MissionComplete : FSHUDTipMessages.MessageType.MissionFailed);
	}

	/// <summary>
	/// Centre-view button: asks the orbit and cockpit cameras to re-centre and hides the button.
	/// </summary>
	public void CenterViewClicked()
	{
		HUDClickSound.playClickSound();
		CenterViewEventClicked = true;
		CenterViewBtn.SetActive(false);
		TGAircraft.aircraft.GetComponentInChildren<TGMouseOrbit>().centerView();
		TGAircraft.aircraft.GetComponentInChildren<MouseLook>().centerView();
	}
}
