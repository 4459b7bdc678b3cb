/*
 * Drives the engine and wind audio for the current aircraft. Start wires the aircraft's stage
 * sounds, picks the highest engine as a reference, and places a pointer at the center of mass to
 * measure the camera's bearing. Each frame Update aims the pointer at the camera and recounts
 * running engines every 5 s. It then calls one of three volume methods by aircraft type. Each
 * method eases rateStage1 and rateStage2 toward the throttle and turns them into volume and pitch.
 * In the menu scene, fixed volumes and one random pitch override the result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TGEnginesManager : MonoBehaviour {
    public TGTurbineManager[] engines;
    /// <summary>
    /// Highest engine by world Y at Start; used in the helicopter height comparison and as the
    /// fallback camera position.
    /// </summary>
    private Transform engine0Transform;
    private AudioSource audioState1;
    private AudioSource audioState2;
    private AudioSource audioState3; // This is not created by default.
    private AudioSource audioWind;
    public GameObject cameras;
    private Transform cameraPosition;
    [HideInInspector]
    public float ListenerAngle;
    private Transform pointer;
    /// <summary>
    /// Set true every Update just before its only read, so the pointer is aimed every frame.
    /// </summary>
    private bool canUpdateVolume = false;
    public float forcePower;
    /// <summary>
    /// Follows the throttle in fixed steps and drives stage 1 volume and pitch.
    /// </summary>
    private float rateStage1;
    private float rateStage2;
    /// <summary>
    /// Fraction of engines running; engineOnMultiplier eases toward it by 0.01 per frame.
    /// </summary>
    private float engineOnMultiplierHasToBe = 1;
    public float engineOnMultiplier = 1;
    public float volumeDuringStart;
    [HideInInspector]
    public float volumeDivisorMinimo = 1;
    public float volumeDivisorMotorLigado = 1;
    /// <summary>
    /// Seconds since the last running-engine count.
    /// </summary>
    private float contadorMotoresLigados = 0;
    /// <summary>
    /// The orbit camera's distance, used as the divisor for the helicopter's vertical proportion.
    /// </summary>
    private float maxCameraDistance;
    /// <summary>
    /// -1 means not picked yet; in the menu it is set once to a value from 0.8 to 1.2.
    /// </summary>
    private float randomPitchMenu = -1;
    private bool isMenuScene = false;
    public bool isAicraftDestroyed = false;
    /// <summary>
    /// Grows by 0.05 per frame after RC destruction starts and is subtracted from both volumes.
    /// </summary>
    private float volumeRcDecai = 0;
    /// <summary>
    /// Latch so the stage 3 helicopter burst fires once per pass of the camera through engine
    /// height.
    /// </summary>
    private bool tocouStage3 = false;

    void Start() {
        if (SceneManager.GetActiveScene().name.ToLower().Contains("menuscene"))
        {
            isMenuScene = true;
        }
       TGAircraftCreator src = TGAircraft.aircraft.aircraftCreator;

        GameObject p = new GameObject("pointer");
        pointer = p.transform;
        // Setting Transform.parent keeps the world position, so the pointer ends up at the center
        // of mass while becoming a child of the aircraft.
        pointer.parent = TGAircraft.aircraft.centerOfMass.transform;

       pointer.transform.localPosition = Vector3.zero;
        pointer.parent = TGAircraft.aircraftTransform;

        audioState1 = src.soundStage1.GetComponent<AudioSource>();
        audioState2 = src.soundStage2.GetComponent<AudioSource>();
        if (src.soundStage3 != null) {
            audioState3 = src.soundStage3.GetComponent<AudioSource>();
        }
        audioWind = src.soundWindSounds.GetComponent<AudioSource>();
        audioWind.Play();
        audioState1.Play();
        audioState2.Play();
        if (audioState3 != null) {
            audioState3.Play();
        }

        TGAircraftFacade.qtdeEngines = engines.Length;
        // The first Update counts the running engines, so the throttle is not scaled by a stale
        // count for the first five seconds.
        contadorMotoresLigados = 5;

        // Keeps the engine with the greatest Y; if none is above -999, index 0 is used.
        float maisAlto = -999;
        int indice = 0;
        for (int i = 0; i < engines.Length; i++) {
            if (engines[i].transform.position.y > maisAlto) {
                maisAlto = engines[i].transform.position.y;
                indice = i;
            }
        }
        engine0Transform = engines[indice].transform;

        TGMouseOrbit orbit = TGAircraft.aircraft.GetComponentInChildren<TGMouseOrbit>();
        if (orbit) {
            maxCameraDistance = orbit.distance;
        }

        // The engine stands in for the camera unless a TGGameCamera with a Camera is found under
        // cameras.
        cameraPosition = engine0Transform;
        if (cameras != null && cameras.GetComponentInChildren<TGGameCamera>()) {
            Camera cam = cameras.GetComponentInChildren<TGGameCamera>().GetComponent<Camera>();
            if (cam != null)
                cameraPosition = cam.transform;
        }
    }

    void Update() {
        if (TGAircraft.aircraft == null || TGAircraft.aircraft.aircraftInfo == null) {
            return;
        }

        canUpdateVolume = true;




        // A destroyed aircraft skips all per-type control and holds stages 1 and 2 at master
        // volume / 14.
        if (isAicraftDestroyed) {
            audioState1.volume = (AudioSettings.masterVolumeValue / 14f);
            audioState2.volume = audioState1.volume;

        } else {
            if (canUpdateVolume) {
               pointer.LookAt(cameraPosition);
                ListenerAngle = pointer.localEulerAngles.y;
            }



            //Quantos motores ligados? 
            contadorMotoresLigados += Time.deltaTime;
            if (contadorMotoresLigados > 5) {
                contadorMotoresLigados = 0;
                int qtdeMotoresTotal = engines.Length;
                int qtdeMotoresLigado = 0;
                for (int i = 0; i < engines.Length; i++) {
                    if (engines[i].isOn)
                    {
                        qtdeMotoresLigado++;
                    }
                }
                // Example: 3 of 4 engines on gives 0.75, which engineOnMultiplier reaches over
                // about 25 frames.
                engineOnMultiplierHasToBe = (float)qtdeMotoresLigado / qtdeMotoresTotal;
                TGAircraftFacade.qtdeEnginesTurnedOn = qtdeMotoresLigado;
            }

            if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter) {
                volumeControlHelicopter();
            } else {
                if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.RemoteControl) {
                    volumeControlRC();
                } else {
                    volumeControlAirplane();
                }
            }


            // Applied after the per-type method, so menu volumes and pitches override it.
            if (isMenuScene) {


                if (randomPitchMenu < 0) {
                    randomPitchMenu = UnityEngine.Random.Range(80f, 120f) / 100f;
                }

                audioState1.volume = (AudioSettings.masterVolumeValue / 3f);
                audioState2.volume = (AudioSettings.masterVolumeValue / 6.5f);
                if (audioState3 != null) {
                    audioState3.volume = (AudioSettings.masterVolumeValue / 2f);
                    audioState3.pitch = randomPitchMenu;
                }
                audioState1.pitch = randomPitchMenu;
                audioState2.pitch =randomPitchMenu;
            }
        }

    }

    /// <summary>
    /// RC sound: both stages step 0.013 toward the throttle, the second slightly slower at higher
    /// throttle. Neither stage is clamped, so each settles one step either side of the throttle.
    /// </summary>
    void volumeControlRC() {

        // The throttle stands in for speed; in the menu it is 0, so both stages wind down.
        float airspeed = isMenuScene ?  0 : TGAircraftFacade.getThrottle();

        float alterationRate = 0.01f;
        if (engineOnMultiplier < engineOnMultiplierHasToBe) {
            engineOnMultiplier += alterationRate;
        } else {
            engineOnMultiplier -= alterationRate;
        }
        if (Mathf.Abs(engineOnMultiplierHasToBe - engineOnMultiplier) < (alterationRate * 2)) {
            engineOnMultiplier = engineOnMultiplierHasToBe;
        }

        float rateChahgeVar = 0.013f;
        float rateChahgeVar2 = 0.013f - (airspeed * 0.0005f);


        rateStage1 += airspeed > rateStage1 ? rateChahgeVar : -rateChahgeVar;
        rateStage2 += airspeed > rateStage2 ? rateChahgeVar2 : -rateChahgeVar2;

        // At rateStage1 1, stage 1 plays at volume 1 and pitch 1.2.
        float volume1 = 0.5f + (rateStage1 * 0.5f);
        float pitch1 = 0.6f + (rateStage1 * 0.6f);
        float volume2 = rateStage2;
        float pitch2 = 0.5f + (rateStage2 * 0.7f);



        // The cockpit and passenger cameras lower pitch by 10% on stage 1 and 20% on stage 2.
        audioState1.pitch = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger) ? pitch1 * 0.9f : pitch1;
        audioState2.pitch = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger) ? pitch2 * 0.8f : pitch2;

        //avalia o angulo do som

        float soundAngle = ListenerAngle + 90;
        soundAngle = soundAngle >= 360 ? soundAngle - 360 : soundAngle;
        // The bearing is shifted by 90 and wrapped; the front half lowers stage 1 by up to 1.0 and
        // the back half lowers stage 2 by up to 0.5.
        bool neg = soundAngle >= 180 && soundAngle <= 360;
        // Example: ListenerAngle 0 gives soundAngle 90, not neg, so 0.5, and volume1 loses 1.0.
        soundAngle = neg ? (soundAngle - 180f) / 180f : soundAngle / 180f;
        // Folding above 0.5 makes the loss peak at the middle of each half; ListenerAngle 180
        // gives 270, neg, 0.5, so stage 2 loses 0.5.
        soundAngle = soundAngle >= 0.5f ? 1f - soundAngle : soundAngle;

        volume1 = neg ? volume1 : volume1 - soundAngle * 2;
        volume2 = neg ? volume2 - soundAngle * 1 : volume2;




        // Stage 1 never drops below 0.2 before master scaling, unless the RC fade below subtracts
        // from it.
        if (volume1 <= 0.2f) {
            volume1 = 0.2f;
        }
        // The fade grows each frame: 0, 0.05, 0.1 and so on, so by the 21st frame 1.0 is
        // subtracted.
        if (TGDestroyRcManager.iniciouDestruicao) {
            volume1 -= volumeRcDecai;
            volume2 -= volumeRcDecai;
            volumeRcDecai += 0.05f;
        }

        audioState1.volume = volume1 * AudioSettings.masterVolumeValue;
        audioState2.volume = volume2 * AudioSettings.masterVolumeValue;



        // Clamp to 0..1 before the engine multiplier so partial engines scale a valid volume.
        audioState1.volume = audioState1.volume <= 0 ? 0 : audioState1.volume >= 1 ? 1 : audioState1.volume;
        audioState2.volume = audioState2.volume <= 0 ? 0 : audioState2.volume >= 1 ? 1 : audioState2.volume;

        audioState1.volume *= engineOnMultiplier;
        audioState2.volume *= engineOnMultiplier;

        volume1 = audioState1.volume;
        volume2 = audioState2.volume;



        // Wind is muted here, as in the other two methods.
        audioWind.volume = 0;
    }

    /// <summary>
    /// Helicopter sound: stage 1 steps 0.01 and stage 2 rises by 0.005 - throttle*0.0005 but falls
    /// a third as fast, both clamped to 0..1. Volume then depends on the camera's height relative
    /// to the highest engine.
    /// </summary>
    void volumeControlHelicopter() {
        //OH EU SOU O RIVER CONTROL - CONDUZO O VOLUME DINAMICAMENTE

        float alterationRate = 0.01f;
        if (engineOnMultiplier < engineOnMultiplierHasToBe) {
            engineOnMultiplier += alterationRate;
        } else {
            engineOnMultiplier -= alterationRate;
        }
        if (Mathf.Abs(engineOnMultiplierHasToBe - engineOnMultiplier) < (alterationRate * 2)) {
            engineOnMultiplier = engineOnMultiplierHasToBe;
        }



        float airspeed = isMenuScene ? 0 : TGAircraftFacade.getThrottle();




        float rateChahgeVar = 0.01f;
        float rateChahgeVar2 = 0.005f - (TGAircraftFacade.getThrottle() * 0.0005f);


        rateStage1 += airspeed > rateStage1 ? rateChahgeVar : -rateChahgeVar;
        rateStage2 += airspeed > rateStage2 ? rateChahgeVar2 : -rateChahgeVar2/3f;

        rateStage1 = Mathf.Clamp(rateStage1, 0, 1);
        rateStage2 = Mathf.Clamp(rateStage2, 0, 1);

        // Stage 1 runs from volume 0.7 and pitch 0.6 up to 1.0 and 1.4; stage 2 pitch runs from
        // 0.45 to 0.85.
        float volume1 = 0.7f + (rateStage1 * 0.3f);
        float pitch1 = 0.6f + (rateStage1 * 0.8f);

        float volume2 = rateStage2;
        float pitch2 = 0.45f + (rateStage2 * 0.4f);



        audioState1.pitch = pitch1;
        audioState2.pitch = pitch2;


        // Cockpit and passenger cameras cut volume, not pitch, by 30% and 40%.
        volume1 = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger) ? volume1 * 0.7f : volume1;
        volume2 = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger) ? volume2 * 0.6f : volume2;


        if (cameraPosition == null) {
            cameraPosition = engine0Transform;
        }


        // True when the camera is above the reference engine; only then is stage 1 reduced.
        bool cim = engine0Transform.position.y < cameraPosition.position.y;


        // Example: an engine 10 below the camera with orbit distance 40 gives -0.25, so stage 1
        // loses 0.075.
        float proporcaoDeVisibilidade = Mathf.Clamp((engine0Transform.position.y - cameraPosition.position.y) / maxCameraDistance, -1f, 1f);
        // Stage 2 is cut to a third, then both stages are floored at 0.2 and 0.1.
        volume2 = volume2 / 3f;
        volume1 = cim ? volume1 - Mathf.Abs(proporcaoDeVisibilidade) * 0.3f : volume1;
        volume1 = volume1 <= 0.2f ? 0.2f : volume1;
        volume2 = volume2 <= 0.1f ? 0.1f : volume2;

        // When the camera is within 5% of engine height, stage 3 jumps to 0.5*rateStage2; the
        // latch re-arms only after the camera is more than 15% away.
        if (Mathf.Abs(proporcaoDeVisibilidade) < 0.05f && !tocouStage3) {
            tocouStage3 = true;
            // audioState3 exists only when soundStage3 is set.
            if (audioState3 != null) {
                audioState3.volume = (0.5f * rateStage2);
            }
        }
        if (Mathf.Abs(proporcaoDeVisibilidade) > 0.15f) {
            tocouStage3 = false;
        }

        if (audioState3 != null) {
            // Stage 3 decays by 0.01 per frame and is multiplied by engineOnMultiplier every
            // frame, so with half the engines on it also halves each frame.
            audioState3.volume = Mathf.Clamp(audioState3.volume - 0.01f, 0, 1) * engineOnMultiplier;
        }

        audioState1.volume = volume1*AudioSettings.masterVolumeValue;
        audioState2.volume = volume2 * AudioSettings.masterVolumeValue;


        audioState1.volume *= engineOnMultiplier;
        audioState2.volume *= engineOnMultiplier;
        audioState1.volume = Mathf.Clamp(audioState1.volume, 0, 1);
        audioState2.volume = Mathf.Clamp(audioState2.volume, 0, 1);



        volume1 = audioState1.volume;
        volume2 = audioState2.volume;




        audioWind.volume = 0;
    }

    /// <summary>
    /// Airplane sound, the same mapping and angle attenuation as RC without the destruction fade.
    /// The base step is 0.001, multiplied by ten for Default and WW2.
    /// </summary>
    void volumeControlAirplane() {

        float airspeed = isMenuScene ? 0 : TGAircraftFacade.getThrottle();


        float alterationRate = 0.01f;
        if (engineOnMultiplier < engineOnMultiplierHasToBe) {
            engineOnMultiplier += alterationRate;
        } else {
            engineOnMultiplier -= alterationRate;
        }
        if (Mathf.Abs(engineOnMultiplierHasToBe - engineOnMultiplier) < (alterationRate * 2)) {
            engineOnMultiplier = engineOnMultiplierHasToBe;
        }


        float rateChahgeVar = 0.001f;
        // Example for Default at throttle 1: stage 1 steps 0.01 and stage 2 steps 0.005.
        float rateChahgeVar2 = 0.001f - (airspeed * 0.0005f);

        if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Default || TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.WW2) {
            rateChahgeVar *= 10;
            rateChahgeVar2 *= 10;
        }

        rateStage1 += airspeed > rateStage1 ? rateChahgeVar : -rateChahgeVar;
        rateStage2 += airspeed > rateStage2 ? rateChahgeVar2 : -rateChahgeVar2;

        float volume1 = 0.5f + (rateStage1 * 0.5f);
        float pitch1 = 0.6f + (rateStage1 * 0.6f);
        float volume2 = rateStage2;
        float pitch2 = 0.5f + (rateStage2 * 0.7f);



        audioState1.pitch = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger) ? pitch1 * 0.9f : pitch1;
        audioState2.pitch = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger) ? pitch2 * 0.8f : pitch2;

        //avalia o angulo do som

        float soundAngle = ListenerAngle + 90;
        soundAngle = soundAngle >= 360 ? soundAngle - 360 : soundAngle;
        bool neg = soundAngle >= 180 && soundAngle <= 360;
        soundAngle = neg ? (soundAngle - 180f) / 180f : soundAngle / 180f;
        soundAngle = soundAngle >= 0.5f ? 1f - soundAngle : soundAngle;

        volume1 = neg ? volume1 : volume1 - soundAngle * 2;
        volume2 = neg ? volume2 - soundAngle * 1 : volume2;


        if (volume1 <= 0.2f) {
            volume1 = 0.2f;
        }

        audioState1.volume = volume1*AudioSettings.masterVolumeValue;
        audioState2.volume = volume2 * AudioSettings.masterVolumeValue;



        audioState1.volume = audioState1.volume <= 0 ? 0 : audioState1.volume >= 1 ? 1 : audioState1.volume;
        audioState2.volume = audioState2.volume <= 0 ? 0 : audioState2.volume >= 1 ? 1 : audioState2.volume;

        audioState1.volume *= engineOnMultiplier;
        audioState2.volume *= engineOnMultiplier;



        volume1 = audioState1.volume;
        volume2 = audioState2.volume;



        audioWind.volume = 0;
    }

}
