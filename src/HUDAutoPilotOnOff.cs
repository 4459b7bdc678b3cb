/*
 * Drives the autopilot on/off button. Each click flips the enabled flag, swaps the on and off
 * images, and runs onEnable or onDisable. Enabling only arms the autopilot: Update turns it on
 * once the altimeter reads above 120, and on that frame fills each target the pilot has not set
 * from the aircraft's current state. After that, every frame sends each set target to the facade
 * and mirrors the facade throttle on the HUD slider. Disabling turns the autopilot off and zeroes
 * aileron, elevator and rudder input.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDAutoPilotOnOff : TGAircraftDependency
{
    /// <summary>
    /// True while the one-time switch-on step in Update is still pending. onEnable sets it, and
    /// that step or onDisable clears it.
    /// </summary>
    private bool needToTell;
    private const float startAltitude = 120f;
    private HUDThrottle hudThrottle;
    private bool isEnable;
    private bool isAutoPilotOn;
    public HUDAutoPilotConfiguration autoPilotConfig;
    public Image buttonOff;
    public Image buttonOn;

    public override void aircraftOnScene()
    {
        changeState();
    }

    private void changeState()
    {
        buttonOn.enabled = isEnable;
        buttonOff.enabled = !isEnable;
    }

    public void onClick()
    {
        HUDClickSound.playClickSound();
        isEnable = !isEnable;
        changeState();
        if (isEnable)
        {
            onEnable();
        }
        else
        {
            onDisable();
        }
    }

    public void onEnable()
    {
        needToTell = true;
        if (TGAircraftFacade.altimeterAltitude < startAltitude)
        {
            // The threshold is converted by the distance multiplier only for the message. The
            // comparison itself uses the raw altimeter value.
            HUDTip.setText("Auto Pilot will turn On after " + startAltitude * TGGameManager.DistanceValueMultiplier + " " + TGGameManager.DistanceAbbreviation);
        }
    }

    public void onDisable()
    {
        needToTell = false;
        if (isAutoPilotOn)
        {
            HUDTip.setText("Auto Pilot Off");
        }
        turnAutoPilotOn(false);
        TGAircraftFacade.setAileronInput(0);
        TGAircraftFacade.setElevatorInput(0);
        TGAircraftFacade.setRudderInput(0);
    }

    private void Update()
    {
        if (isEnable)
        {
            // The comparison is strict, so the autopilot stays off at exactly 120. Below the
            // threshold nothing is sent and the slider is not touched.
            if (TGAircraftFacade.altimeterAltitude > startAltitude)
            {

                if (needToTell)
                {
                    needToTell = false;
                    HUDTip.setText("Auto Pilot On.");
                    turnAutoPilotOn(true);
                    if (!autoPilotConfig.speed.isSet)
                    {
                        // Each unset target is seeded from current state, clamped into its range
                        // and floored. For example, IAS 87.6 with a speed range of 100 to 300
                        // becomes 100. The value is stored on the button so the label and later
                        // plus/minus steps start from it, but isSet stays false.
                        int value = Mathf.FloorToInt(Mathf.Clamp(TGAircraft.aircraft.IAS, autoPilotConfig.speed.minValue, autoPilotConfig.speed.maxValue));
                        TGAircraftFacade.setAutoSpeed(value);
                        autoPilotConfig.speed.UpdateText(value);
                        autoPilotConfig.speed.autoPilotValue = value;
                    }

                    if (!autoPilotConfig.altitude.isSet)
                    {
                        int value = Mathf.FloorToInt(Mathf.Clamp(TGAircraftFacade.altimeterAltitude, autoPilotConfig.altitude.minValue, autoPilotConfig.altitude.maxValue));
                        TGAircraftFacade.setAutoAltitude(value);
                        autoPilotConfig.altitude.UpdateText(value);
                        autoPilotConfig.altitude.autoPilotValue = value;
                    }

                    if (!autoPilotConfig.heading.isSet)
                    {
                        int value = Mathf.FloorToInt(Mathf.Clamp(TGAircraft.aircraftTransform.eulerAngles.y, autoPilotConfig.heading.minValue, autoPilotConfig.heading.maxValue));
                        TGAircraftFacade.setAutoHeading(value);
                        autoPilotConfig.heading.UpdateText(value);
                        autoPilotConfig.heading.autoPilotValue = value;
                    }

                    if (!autoPilotConfig.verticalSpeed.isSet)
                    {
                        // Vertical speed has no current-state source here, so it starts at 50,
                        // clamped into the configured range.
                        int value = Mathf.FloorToInt(Mathf.Clamp(50, autoPilotConfig.verticalSpeed.minValue, autoPilotConfig.verticalSpeed.maxValue));
                        TGAircraftFacade.setAutoVerticalSpeed(value);
                        autoPilotConfig.verticalSpeed.autoPilotValue = value;
                        autoPilotConfig.verticalSpeed.UpdateText(value);
                    }
                }

                // Only targets the pilot has stepped are sent again every frame. Seeded targets
                // were sent once above.
                if (autoPilotConfig.speed.isSet)
                {
                    TGAircraftFacade.setAutoSpeed(autoPilotConfig.speed.autoPilotValue);
                }

                if (autoPilotConfig.altitude.isSet)
                {
                    TGAircraftFacade.setAutoAltitude(autoPilotConfig.altitude.autoPilotValue);
                }

                if (autoPilotConfig.heading.isSet)
                {
                    TGAircraftFacade.setAutoHeading(autoPilotConfig.heading.autoPilotValue);
                }

                if (autoPilotConfig.verticalSpeed.isSet)
                {
                    TGAircraftFacade.setAutoVerticalSpeed(autoPilotConfig.verticalSpeed.autoPilotValue);
                }
                // hudThrottle is looked up in turnAutoPilotOn, which the pending switch-on above
                // calls before this line first runs.
                hudThrottle.slider.value = TGAircraftFacade.getThrottle();
            }
        }
    }

    public void turnAutoPilotOn(bool isOn)
    {
        if (hudThrottle == null)
        {
            // The throttle HUD is found on the first call and cached for later ones.
            hudThrottle = FindObjectOfType<HUDThrottle>();
        }
        isAutoPilotOn = isOn;
        TGAircraftFacade.turnAutoPilotOn(isOn);
    }
}
