using UnityEngine;

// A press that starts inside area moves the stick; pulling below the centre raises the nose.
// While the accelerometer steers, the stick is off the screen and TGInputsManager feeds the tilt.
public class JoystickManche : MonoBehaviour
{
	// In fractions of the screen, from the lower-left corner.
	public Rect area = new Rect(0, 0, 0.3f, 0.5f);

	private bool onScreen = true;
	private bool holding;

	public void setJoystickOnScreen(bool acelerometer)
	{
		onScreen = !acelerometer;
		holding = false;
	}

	void Update()
	{
		if (!onScreen || TGAircraft.aircraft == null)
		{
			return;
		}

		Vector2 point = new Vector2(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height);
		if (Input.GetMouseButton(0) && (holding || area.Contains(point)))
		{
			holding = true;
			TGAircraftFacade.setAileronInput(Mathf.Clamp((point.x - area.center.x) / (area.width / 2), -1, 1));
			TGAircraftFacade.setElevatorInput(Mathf.Clamp((area.center.y - point.y) / (area.height / 2), -1, 1));
		}
		else if (holding)
		{
			holding = false;
			TGAircraftFacade.setAileronInput(0);
			TGAircraftFacade.setElevatorInput(0);
		}
	}
}
