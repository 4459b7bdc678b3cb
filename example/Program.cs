using System;
using System.Globalization;
using EngineStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays the engine's part. It opens the menu, presses the flight school's Fly button,
/// lets the loading scene load the game scene with the flight-school waypoint mission, and flies
/// through the HUD as a player would: flaps down, throttle up on the HUD throttle, pulls the
/// on-screen stick to take off, gear up, flaps up, then holds the autopilot's "+" buttons to
/// 1000 m and 300 km/h and turns it on. One line per simulated second; the argument is how many
/// seconds (default 120).
/// </summary>
public static class Program
{
	const float TARGET_ALTITUDE = 1000, TARGET_SPEED = 300;

	public static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 120;
		Host.EchoLog = Environment.GetEnvironmentVariable("ECHO_LOG") == "1";
		Host.Reset();
		Scenes.Setup();
		Host.StartScene("MenuScene");
		Host.Run(1);

		Press("FlyButton");
		if (!Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameScene" && TGAircraft.aircraft != null, 30))
		{
			Console.WriteLine("The game scene did not load.");
			return 1;
		}
		Host.Run(1);
		float start = Time.time;

		Press("FlapDown");
		UnityEngine.Object.FindObjectOfType<HUDThrottle>().slider.value = 1;

		bool rotated = false, gearUp = false, flapsUp = false, autoPilot = false;
		HUDAutoPilotConfiguration config = null;
		float nextLine = 0;
		while (Time.time - start < seconds)
		{
			Host.Step();
			TGAircraft aircraft = TGAircraft.aircraft;
			if (aircraft == null)
			{
				Console.WriteLine("The aircraft is gone.");
				return 1;
			}
			float altitude = TGAircraftFacade.altimeterAltitude;
			if (!rotated && aircraft.IAS >= 180)
			{
				// Pull the on-screen stick half back: the nose comes up.
				Host.MousePosition = new Vector3(0.15f * Screen.width, 0.125f * Screen.height, 0);
				Host.SetMouseButton(0, true);
				rotated = true;
			}
			if (rotated && !gearUp && altitude > 30)
			{
				Host.SetMouseButton(0, false);
				Press("Gear");
				gearUp = true;
			}
			if (gearUp && !flapsUp && altitude > 80)
			{
				Press("FlapUp");
				flapsUp = true;
			}
			if (flapsUp && config == null && altitude > 100)
			{
				// Open the autopilot panel and hold the altitude and speed "+" buttons.
				Press("AutoPilotPanelButton");
				config = UnityEngine.Object.FindObjectOfType<HUDAutoPilotConfiguration>();
				Host.PressUi(Plus(config.altitude));
				Host.PressUi(Plus(config.speed));
			}
			if (config != null && !autoPilot)
			{
				if (config.altitude.autoPilotValue >= TARGET_ALTITUDE) Host.ReleaseUi(Plus(config.altitude));
				if (config.speed.autoPilotValue >= TARGET_SPEED) Host.ReleaseUi(Plus(config.speed));
				if (config.altitude.autoPilotValue >= TARGET_ALTITUDE && config.speed.autoPilotValue >= TARGET_SPEED)
				{
					Press("AutoPilotOnOff");
					autoPilot = true;
				}
			}
			if (Time.time - start >= nextLine)
			{
				nextLine += 1;
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
					"t={0,4:0}s  altitude={1,7:0.0} m  IAS={2,4} km/h  throttle={3:0.00}  flaps={4,4:0.0}  gear={5}  autopilot={6}",
					Time.time - start, altitude, aircraft.IAS, TGAircraftFacade.getThrottle(),
					aircraft.flapManager.getFlapAngle(), aircraft.gearDown ? "down" : "up",
					aircraft.autoPilot.autoPilotOn ? "on" : "off"));
			}
		}
		return 0;
	}

	/// <summary>
	/// Taps the button of that name.
	/// </summary>
	static void Press(string name)
	{
		GameObject button = GameObject.Find(name);
		Host.PressUi(button);
		Host.ReleaseUi(button);
	}

	static GameObject Plus(HUDAutoPilotButtom stepper)
	{
		return stepper.transform.Find("Plus").gameObject;
	}
}
