/*
 * Logs a key-binding tutorial once at start. Every frame it copies aircraft readings into public
 * fields, formats them into labelled lines and writes them into the Text component on the same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家的HUD显示
/// </summary>
public class TGDebugHud : MonoBehaviour
{
    public int IAS;
    public int vSpeed;
    public int altitude;
    public string throttle;
    public string spoiler;
    public int flap;
    public string gear;
    public string windowFlick;
    public string pilotHide;
    private Text txt;
    private void Start()
    {
        txt = GetComponent<Text>();
        string tutText = "TUTORIAL\n" +
            "Throttle-Max-> 9\n" +
            "Throttle-Min-> 0\n" +
            "Reverso-> r\n" +
            "Flap Increase-> ]\n" +
            "Flap Decrease-> [\n" +
            "Gear-> g\n" +
            "Spoiler-> /\n" +
            "Window Flick test-> k\n" +
            "Hide Pilot-> h\n" +
            "Simulation time-> +/-\n";
        Debug.Log(tutText);
    }

    // Update is called once per frame
    void Update()
    {
        IAS = TGAircraft.aircraft.IAS;    //speed in miles per hour
        vSpeed = (int)(TGAircraft.aircraft.verticalSpeed);
        // Altitude is the world y position truncated toward zero.
        altitude = (int)TGAircraft.aircraftTransform.position.y;
        spoiler = TGAircraft.aircraft.spoilersOn ? "Spoiler On" : "Spoiler Off";
        flap = TGAircraft.aircraft.flapManager.flapToBe;
        gear = TGAircraft.aircraft.gearDown == true ? "Down" : "Up";
        // Truncates the throttle fraction to a whole percent: 0.756 shows "75 %", and a negative
        // throttle such as -0.3 shows "-30 %".
        throttle = (int)(TGAircraftFacade.getThrottle() * 100) + " %";
        windowFlick = TGWindowFlick.forceWindowNow ? "Enable" : "Disable";
        pilotHide = TGHidePilot.isHidden ? "Hidden" : "Visible";
        string instrumentoTexto = "INSTRUMENTS \n"
            + "Speed: " + IAS + "Kts\n"
            + "Altitude: " + altitude + "\n"
            + "Throttle: " + throttle + "\n"
            + "Spoiler: " + spoiler + "\n"
            + "Flap: " + flap + "\n"
            + "Gear: " + gear + "\n"
            + "Flick Test: " + windowFlick + "\n"
            + "Hide Pilot: " + pilotHide + "\n"
            + "Time: " + Time.timeScale + " x";
        txt.text = instrumentoTexto;
    }
}
