using UnityEngine;

/// <summary>
/// Turns the keyboard (the keys TGDebugHud lists) and the device tilt into aircraft commands, each
/// frame. The tilt steers only while the accelerometer is chosen (TGAircraftFacade.setUsingAcelerometer)
/// and the autopilot is off.
/// </summary>
public class TGInputsManager : MonoBehaviour
{
	/// <summary>
	/// Device tilt, as the facade's setters scale it for the aircraft type.
	/// </summary>
	public static float horizontalTilt;
	public static float verticalTilt;

	/// <summary>
	/// Multiplies the tilt into the control inputs.
	/// </summary>
	public static float sensivityJoystick = 1;

	/// <summary>
	/// Highest simulation rate the + key reaches.
	/// </summary>
	private const float MAX_SIMULATION_RATE = 4;

	void Update()
	{
		if (TGAircraft.aircraft == null)
		{
			return;
		}

		if (Input.GetKeyDown(KeyCode.Alpha9))
		{
			setThrottle(1);
		}
		if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			setThrottle(0);
		}
		if (Input.GetKeyDown(KeyCode.R))
		{
			// Toggles between idle and full reverse.
			setThrottle(TGAircraftFacade.getThrottle() < 0 ? 0 : TGAircraftFacade.MAX_POWER_REVERSE);
		}
		if (Input.GetKeyDown(KeyCode.RightBracket))
		{
			TGAircraftFacade.nextFlap();
		}
		if (Input.GetKeyDown(KeyCode.LeftBracket))
		{
			TGAircraftFacade.previousFlap();
		}
		if (Input.GetKeyDown(KeyCode.G))
		{
			TGAircraftFacade.setGearDown();
		}
		if (Input.GetKeyDown(KeyCode.Slash))
		{
			TGAircraftFacade.changeSpoiler();
		}
		if (Input.GetKeyDown(KeyCode.K))
		{
			TGWindowFlick.forceWindowNow = !TGWindowFlick.forceWindowNow;
		}
		if (Input.GetKeyDown(KeyCode.H))
		{
			TGHidePilot.switchPilotVisualization();
		}
		if (Input.GetKeyDown(KeyCode.Plus) || Input.GetKeyDown(KeyCode.KeypadPlus))
		{
			changeSimulationRate(1);
		}
		if (Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.KeypadMinus))
		{
			changeSimulationRate(-1);
		}

		if (TGAircraftFacade.isUsingAcelerometer && !TGAircraft.aircraft.autoPilot.autoPilotOn)
		{
			TGAircraftFacade.setHorizontalTilt(Input.acceleration.x);
			TGAircraftFacade.setVerticalTilt(Input.acceleration.y);
			TGAircraftFacade.setAileronInput(Mathf.Clamp(horizontalTilt * sensivityJoystick, -1, 1));
			TGAircraftFacade.setElevatorInput(verticalTilt * sensivityJoystick);
		}
	}

	/// <summary>
	/// Moves the HUD throttle slider when there is one, so it shows the new throttle.
	/// </summary>
	private void setThrottle(float value)
	{
		HUDThrottle hud = FindObjectOfType<HUDThrottle>();
		if (hud != null)
		{
			hud.slider.value = value;
		}
		TGAircraftFacade.changeThrottle(value);
	}

	/// <summary>
	/// Steps the simulation rate by one between 1 and MAX_SIMULATION_RATE, on the HUD's rate
	/// widget when there is one.
	/// </summary>
	private void changeSimulationRate(float step)
	{
		HUDSimulationRate rate = FindObjectOfType<HUDSimulationRate>();
		if (rate != null)
		{
			rate.time = Mathf.Clamp(rate.time + step, 1, MAX_SIMULATION_RATE);
		}
		else
		{
			Time.timeScale = Mathf.Clamp(Time.timeScale + step, 1, MAX_SIMULATION_RATE);
		}
	}
}
