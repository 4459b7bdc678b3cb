/// <summary>
/// Once the aircraft is on the scene, sets the range and step of the four autopilot target
/// controls. Heading covers 0 to 359 in steps of 1, while vertical speed, altitude and speed take
/// their limits from the aircraft facade, with steps of 10, 100 and 10.
/// </summary>
public class HUDAutoPilotConfiguration : TGAircraftDependency {

    public HUDAutoPilotButtom altitude;
    public HUDAutoPilotButtom speed;
    public HUDAutoPilotButtom heading;
    public HUDAutoPilotButtom verticalSpeed;

    public override void aircraftOnScene()
    {
        heading.minValue = 0;
        heading.maxValue = 359;
        heading.step = 1;

        verticalSpeed.minValue = TGAircraftFacade.autoPilotMinMaxVerticalSpeed[0];
        verticalSpeed.maxValue = TGAircraftFacade.autoPilotMinMaxVerticalSpeed[1];
        verticalSpeed.step = 10;

        altitude.minValue = TGAircraftFacade.autoPilotMinMaxAltitude[0];
        altitude.maxValue = TGAircraftFacade.autoPilotMinMaxAltitude[1];
        altitude.step = 100;

        speed.minValue = TGAircraftFacade.autoPilotMinMaxSpeed[0];
        speed.maxValue = TGAircraftFacade.autoPilotMinMaxSpeed[1];
        speed.step = 10;
    }
}
