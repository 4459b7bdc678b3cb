/*
 * Each frame this reads keyboard shortcuts and device tilt and passes them to TGAircraftFacade. It
 * does nothing until TGAircraft.aircraft exists. The throttle keys also move the HUD slider. Plus
 * and minus step the simulation rate by 1 within 1 to 4, through the HUD rate control when there
 * is one, and otherwise directly on Time.timeScale. Tilt steers only while the accelerometer is in
 * use and the autopilot is off.
 */
using UnityEngine;

// The keys are the ones TGDebugHud lists.
public class TGInputsManager : MonoBehaviour
{
	// Device tilt, as the facade's setters scale it for the aircraft type.
	public static float horizontalTilt;
	public static float verticalTilt;

	public static float sensivityJoystick = 1;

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

		// The tilt setters must run first, because they store the scaled tilt in horizontalTilt
		// and verticalTilt, which the next two lines read.
		if (TGAircraftFacade.isUsingAcelerometer && !TGAircraft.aircraft.autoPilot.autoPilotOn)
		{
			TGAircraftFacade.setHorizontalTilt(Input.acceleration.x);
			TGAircraftFacade.setVerticalTilt(Input.acceleration.y);
			// Only the aileron is clamped. For example, a tilt of 0.6 with sensitivity 2 gives
			// 1.2, which becomes 1, while the elevator input can go past 1.
			TGAircraftFacade.setAileronInput(Mathf.Clamp(horizontalTilt * sensivityJoystick, -1, 1));
			TGAircraftFacade.setElevatorInput(verticalTilt * sensivityJoystick);
		}
	}

	// Moves the HUD slider too, so it shows the new throttle.
	private void setThrottle(float value)
	{
		// Without a HUD throttle in the scene, only the facade's throttle changes.
		HUDThrottle hud = FindObjectOfType<HUDThrottle>();
		if (hud != null)
		{
			hud.slider.value = value;
		}
		TGAircraftFacade.changeThrottle(value);
	}

	private void changeSimulationRate(float step)
	{
		HUDSimulationRate rate = FindObjectOfType<HUDSimulationRate>();
		if (rate != null)
		{
			// The clamp holds the rate in range: 4 plus 1 stays 4, and 1 minus 1 stays 1.
			rate.time = Mathf.Clamp(rate.time + step, 1, MAX_SIMULATION_RATE);
		}
		else
		{
			Time.timeScale = Mathf.Clamp(Time.timeScale + step, 1, MAX_SIMULATION_RATE);
		}
	}
}
