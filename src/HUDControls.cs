using TMPro;
using UnityEngine;

// The flight HUD: the mission completed / failed panel, the centre-view button of the orbit camera
// and the simulation-rate widget.
public class HUDControls : MonoBehaviour
{
	// Set by the centre-view button; TGMouseOrbit eases the view back and clears it.
	[HideInInspector]
	public bool CenterViewEventClicked;

	public GameObject CenterViewBtn;

	public GameObject HudCompletedMission;
	public TextMeshProUGUI missionStatusText;

	public GameObject simulationTime;

	private FSHUDTipMessages tipMessages = new FSHUDTipMessages();

	void Start()
	{
		CenterViewBtn.SetActive(false);
		HudCompletedMission.SetActive(false);
	}

	// The callers always pass false as the second value; it changes nothing here.
	public void setMissionStatus(bool completed, bool b)
	{
		HudCompletedMission.SetActive(true);
		missionStatusText.text = tipMessages.GetRandomMessage(completed ? FSHUDTipMessages.MessageType.MissionComplete : FSHUDTipMessages.MessageType.MissionFailed);
	}

	public void CenterViewClicked()
	{
		HUDClickSound.playClickSound();
		CenterViewEventClicked = true;
		CenterViewBtn.SetActive(false);
		TGAircraft.aircraft.GetComponentInChildren<TGMouseOrbit>().centerView();
		TGAircraft.aircraft.GetComponentInChildren<MouseLook>().centerView();
	}
}
