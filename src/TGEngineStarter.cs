/*
 * Drives the engine-start panel. Once the aircraft exists, it hides the panel slots for engines
 * the aircraft lacks. Each engine then starts at 70 RPM or 0, depending on its manual switch.
 * Every fifth fixed step, holding a start button (onClickStarted until onClickEnded) cranks that
 * engine up by 5 RPM, with the starter sound, and turns it on at 70. Otherwise RPMs fall by 1
 * toward 70 for running engines and toward 0 for stopped ones. Turning a switch off also shuts its
 * engine down, and the RPM gauges show RPM/100.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TGEngineStarter : TGAircraftDependency {

    public Image[] imgRPM;
    public TextMeshProUGUI[] rpmValues;
   
    public TGButtonSwitch[] manualStarter;
    public RectTransform[] buttonsStartEngine;
    [HideInInspector]
    public int[] rpms;
    private int qtdeEngines=1;
    private bool scriptHasStarted;
    private int engineStarting;
    private bool startingEngine;
    private int ctd;

    // Use this for initialization
    public override void aircraftOnScene() {

        scriptHasStarted = true;
        qtdeEngines = TGAircraft.aircraft.engineManager.engines.Length;
        for (int i = 0; i < imgRPM.Length; i++) {
            if (i >= qtdeEngines) {
                (imgRPM[i].transform.parent).gameObject.SetActive(false);
                buttonsStartEngine[i].gameObject.SetActive(false);
                manualStarter[i].gameObject.SetActive(false);
            }
        }
        // The array is sized by the number of switches but used only up to the engine count, so
        // each UI array needs at least that many entries.
        rpms = new int[manualStarter.Length];

        for (int i = 0; i < qtdeEngines; i++) {
            rpms[i] = manualStarter[i].isOn ? 70 : 0;
            rpmValues[i].text = "" + rpms[i];
            TGAircraft.aircraft.engineManager.engines[i].isOn = manualStarter[i].isOn;

        }
    }

    // Update is called once per frame
    void FixedUpdate () {
        if (!scriptHasStarted) {
            return;
        }
        ctd++;
        // Work happens only on every fifth fixed step, and all the RPM changes below count in
        // these ticks.
        if (ctd%5==0) {
            if (startingEngine) {
                // Cranking adds 5 per tick and stops at 100, so 98 becomes 100.
                rpms[engineStarting] = rpms[engineStarting] + 5 > 100 ? 100 : rpms[engineStarting] + 5;
                rpmValues[engineStarting].text = "" + rpms[engineStarting];
                if (!TGAircraft.aircraft.engineManager.engines[engineStarting].starter.isPlaying) {
                    TGAircraft.aircraft.engineManager.engines[engineStarting].starter.Play();
                }
                // Starting from 0 takes 14 ticks to reach 70, when the engine turns on and its
                // gauge turns green.
                if (rpms[engineStarting] >= 70 && !TGAircraft.aircraft.engineManager.engines[engineStarting].isOn) {
                    imgRPM[engineStarting].color = Color.green;
                    TGAircraft.aircraft.engineManager.engines[engineStarting].isOn = true;
                }
            } else {
                // engineStarting keeps the last engine cranked (0 at first), so only that engine's
                // starter sound is stopped here.
                if (TGAircraft.aircraft.engineManager.engines[engineStarting].starter.isPlaying) {
                    TGAircraft.aircraft.engineManager.engines[engineStarting].starter.Stop();
                }
               
                for (int i = 0; i < qtdeEngines; i++) {
                    if (TGAircraft.aircraft.engineManager.engines[i].isOn) {
                        // A running engine settles at 70, so an engine at 100 needs 30 ticks to
                        // settle.
                        if (rpms[i] > 70)
                            rpms[i] -= 1;
                    } else {
                        if (rpms[i] > 0)
                            rpms[i] -= 1;
                    }
                    rpmValues[i].text = "" + rpms[i];
                }
            }
            for (int i = 0; i < qtdeEngines; i++) {
                // This extra decrement stacks with the one above, so a switched-off engine falls
                // by 2 per tick when no start button is held.
                if (!manualStarter[i].isOn) {
                    rpms[i] = rpms[i] - 1 < 0 ? 0 : rpms[i] - 1;
                    rpmValues[i].text = "" + rpms[i];
                    if (TGAircraft.aircraft.engineManager.engines[i].isOn) {
                        imgRPM[i].color = new Color(1f,0.64f,0);
                        TGAircraft.aircraft.engineManager.engines[i].isOn = false;

                        if (!TGAircraft.aircraft.engineManager.engines[i].turningOff.isPlaying) {
                            TGAircraft.aircraft.engineManager.engines[i].turningOff.Play();
                        }
                    }
                }
                imgRPM[i].fillAmount = rpms[i] / 100f;
            }
        }
       
    }

    /// <summary>
    /// A start is ignored unless that engine's switch is on.
    /// </summary>
    public void onClickStarted(int engine) {
        if (manualStarter[engine].isOn) {
            engineStarting = engine;

            startingEngine = true;
        }
    }

    /// <summary>
    /// Releasing the button ends cranking, and the next tick stops the starter sound.
    /// </summary>
    public void onClickEnded() {
        startingEngine = false;
    }


}
