using UnityEngine;

/// <summary>
/// The on-screen stick. While the touch screen steers, a press that starts inside area moves the
/// stick: its offset from the area's centre sets aileron and elevator (pulling below the centre
/// raises the nose), and releasing centres it. While the accelerometer steers, the stick is off
/// the screen and TGInputsManager feeds the tilt instead.
/// </summary>
public class JoystickManche : MonoBehaviour
{
	/// <summary>
	/// The stick's area in fractions of the screen, from the lower-left corner.
	/// </summary>
	public Rect area = new Rect(0, 0, 0.3f, 0.5f);

	private bool onScreen = true;
	private bool holding;

	/// <summary>
	/// Takes the facade's accelerometer choice: the stick is on the screen unless the accelerometer
	/// steers.
	/// </summary>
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
