using System;
using System.Text;
using UnityEngine;
using TGAircraftBuilder;
#if UNITY_5_3_OR_NEWER
using UnityEngine.SceneManagement;
#endif


/// <summary>
/// Facade global class for the aircraft
/// </summary>
public class TGAircraftFacade : MonoBehaviour
{
    /// <summary>
    /// Enumeration which contains the types of cameras available in the Asset
    /// To get it, call TGAircraftFacade.cameraSelected
    /// </summary>
    public enum Cameras
    {
        clear = 0, cockpit = 1, orbit = 2, rudder = 3, gear = 4, cinematics = 5, turbine = 6, wing = 7, tower = 8, None = -1
    };

    /// <summary>
    /// Enumeration which contains the types of Lights available in the Asset
    /// To get it, call TGAircraftFacade.Lights
    /// </summary>
    public enum Lights
    {
        Landing = 0, SeatBelt = 1, Navigation = 2, Transponder = 3, Strobe = 4, NoSmoke = 5
    };

    /// <summary>
    /// Static variable which returns the aircraft type (<see cref="AircraftPadrao"/>)
    /// </summary>
    public static AircraftPadrao aircraftType;

    /// <summary>
    /// Variable which returns the aircraft type (<see cref="AircraftPadrao"/>) when with  mono behavior attached
    /// </summary>
    public AircraftPadrao typeAircraft;

    /// <summary>
    /// Getter about the flap states of the aircraft
    /// </summary>
    /// <returns>Flap states as integers</returns>
    public static int[] getFlaps()
    {
        return flaps;
    }

    /// <summary>
    /// With this method, you can set flaps change the flap state
    /// </summary>
    /// <param name="value"> The desired flap state, as represented in the <see cref="AircraftPadrao"/>, an input outside of the range will be restricted to the state range nearby </param>
    public static void setFlap(int value)
    {
        TGAircraft.aircraft.flapManager.setFlap(value);
    }

    /// <summary>
    /// With this method, you can set flaps to the next state
    /// </summary>
    public static void nextFlap()
    {
        TGAircraft.aircraft.flapManager.nextFlap();
    }

    /// <summary>
    /// With this method, you can set flaps to the previous state
    /// </summary>
    public static void previousFlap()
    {
        TGAircraft.aircraft.flapManager.previousFlap();
    }

    /// <summary>
    /// A getter that verifies if the gear are blocked
    /// </summary>
    /// <returns>True, if the gear are blocked </returns>
    public static bool isGearBlocked()
    {
        return TGAircraft.aircraft.gearManager.isBlocked();
    }

    /// <summary>
    /// A setter that changes the state of the gears
    /// </summary>
    /// <see cref="GearManager"/>
    public static void setGearDown()
    {
        TGAircraft.aircraft.gearManager.tryingToSetGear();
    }

    /// <summary>
    /// This method toggles the spoilers state, changing it for the opposite state
    /// </summary>
    /// <see cref="AirplaneController"/> 
    public static void changeSpoiler()
    {
        TGAircraft.aircraft.airplaneController.setSpoilerOn(!TGAircraft.aircraft.airplaneController.spoilersON);
    }

    /// <summary>
    /// This method sets the spoilers state
    /// </summary>
    /// <param name="state">True, to deploy spoilers, false to return the spoilers to its previous state</param>
    /// <see cref="AirplaneController"/> 
    public static void setSpoiler(bool state)
    {
        TGAircraft.aircraft.airplaneController.setSpoilerOn(state);
    }

    /// <summary>
    /// A getter that returns the current camera selected, as <see cref="Cameras"/> <see cref="TGCameraManager"/>
    /// </summary>
    public static Cameras cameraSelected;

    /// <summary>
    /// A method that changes the camera to one of the pre-existing cameras in the Aircraft and uses it as Main Camera, controlling the replay system in order to choose only cinematics cameras in the end of a game <see cref="Cameras"/> <see cref="TGCameraManager"/>
    /// </summary>
    /// <param name="cameraToChange"> The camera that must be chosen, as <see cref="Cameras"/> </param>
    /// <param name="PlayerChoice"> This parameter is used to control the replay system, if false, will be only possible to select cinematics cameras </param>
	public static void changeCamera(Cameras cameraToChange, bool PlayerChoice = false)
    {
        cameraSelected = cameraToChange;
        TGAircraft.aircraft.cameraManager.setMainCameraToCameraIndex((int)cameraSelected, PlayerChoice);
    }

    /// <summary>
    /// Method that toggle the lights on the aircraft
    /// </summary>
    /// <param name="lightToChange">The Light (<see cref="Lights"/>) you desire to change</param>
    /// <param name="isOn">Sets the state of the light. If "true", the light will be turned on, otherwise, if "false", the light will be turned off</param>
    public static void changeLight(Lights lightToChange, bool isOn)
    {
        if (lightToChange == Lights.Landing)
        {
            if (AirplaneMat == null)
            {
                AirplaneMat = TGAircraft.aircraft.aircraftCreator.airplane.GetComponent<SkinnedMeshRenderer>().material;
            }

            AirplaneMat.SetFloat("_Lights", isOn ? 1 : 0);

        }

        for (int i = 0; i < TGAircraft.aircraft.aircraftCreator.lstLightsVetor.Length; i++)
        {
            TGLight light = TGAircraft.aircraft.aircraftCreator.lstLightsVetor[i].GetComponent<TGLight>();
            if (light.lightGroup == lightToChange)
            {
                light.turnLightOnOff(isOn);
            }
        }
    }

    /// <summary>
    /// Getter about the throttle level of the aircraft
    /// The throttle is scaled by the share of engines that are turned on
    /// </summary>
    /// <returns>Returns the current throttle</returns>
    public static float getThrottle()
    {
        return throttle * ((float)qtdeEnginesTurnedOn / qtdeEngines);
    }

    /// <summary>
    /// Method used to change the throttle. The units of throttle go from 0 to 1, 1 representing 100% of throttle.
    /// 0.75 = 75% of throttle
    /// </summary>
    /// <param name="value">the desired throttle level</param>
    public static void changeThrottle(float value)
    {
        throttle = value;

        if (TGAircraft.aircraft == null)
        {
            return;
        }
        if (TGAircraft.aircraft.aircraftInfo.aircraftType == AircraftPadrao.Helicopter)
        {
            throttle = Mathf.Clamp(throttle, 0, 1);
        }
        if (throttle < 0)
        {
            TGAircraft.aircraft.reverseManager.setReverseStatus(true);
        }
        else
        {
	        TGAircraft.aircraft.reverseManager.setReverseStatus(false);
        }
    }

    /// <summary>
    /// Method which alters the elevator trim, the trim is restricted to values between -1 and 1
    /// </summary>
    /// <param name="value"></param>
    public static void setTrim(float value)
    {
        TGAircraft.aircraft.airplaneController.hudElevatorTrim = value;
    }

    /// <summary>
    /// A setter in order to change the input of the rudder from a range between -1 to 1
    /// </summary>
    /// <param name="value">The desired input</param>
    public static void setRudderInput(float value)
    {
        value = value + TGAircraft.aircraft.airplaneController.hudRudderAxisTrim;
        value = TGStaticsAndTools.clamp(value, -1, 1);
        TGAircraft.aircraft.airplaneController.inputRudder = value;
    }

    /// <summary>
    /// A setter in order to change the input of the aileron from a range between -1 to 1
    /// </summary>
    /// <param name="value">The desired input</param>
    public static void setAileronInput(float value)
    {
        TGAircraft.aircraft.airplaneController.inputAileron = value;
    }

    /// <summary>
    /// A setter in order to change the input of the elevator from a range between -1 to 1
    /// </summary>
    /// <param name="value">The desired input</param>
    public static void setElevatorInput(float value)
    {
        value = value + TGAircraft.aircraft.airplaneController.hudElevatorTrim;
        value = TGStaticsAndTools.clamp(value, -1, 1);
        TGAircraft.aircraft.airplaneController.inputElevator = value;
    }

    /// <summary>
    /// A method to gets the value of the aileron input
    /// </summary>
    /// <returns>The value of the aileron as an float from a range between -1 to 1</returns>
    public static float getAileronInput()
    {
        if (TGAircraft.aircraft == null)
        {
            return 0;
        }
        return TGAircraft.aircraft.airplaneController.inputAileron;
    }

    /// <summary>
    /// A method to gets the value of the elevator input
    /// </summary>
    /// <returns>The value of the elevator as an float from a range between -1 to 1</returns>
    public static float getElevatorInput()
    {
        if (TGAircraft.aircraft == null)
        {
            return 0;
        }
        if (TGAircraft.aircraft.airplaneController == null)
        {
            return 0;
        }
        return TGAircraft.aircraft.airplaneController.inputElevator;
    }

    /// <summary>
    /// A method to gets the value of the rudder input
    /// </summary>
    /// <returns>The value of the rudder as an float from a range between -1 to 1</returns>
    public static float getRudderInput()
    {
        if (TGAircraft.aircraft == null)
        {
            return 0;
        }
        return TGAircraft.aircraft.airplaneController.inputRudder;
    }

    /// <summary>
    /// A method to restricts a value between a min and a max value 
    /// </summary>
    /// <param name="value">The value to restrict</param>
    /// <param name="min">Minimum accepted value</param>
    /// <param name="max">Maximum accepted value</param>
    /// <returns>The value restricted between the min and max values</returns>
	public static float clamp(float value, float min, float max)
    {
        return value <= min ? min : (value >= max ? max : value);
    }

    /// <summary>
    /// A setter to change state of the autopilot in the aircraft
    /// </summary>
    /// <param name="isOn">True, to turn the autopilot on, false to turn it off as the <see cref="TGAutoPilot"/>'s object</param>
    public static void turnAutoPilotOn(bool isOn)
    {
        TGAircraft.aircraft.autoPilot.autoPilotOn = isOn;
    }

    /// <summary>
    /// A setter in order to change the top speed limit of the autopilot as the <see cref="TGAutoPilot"/>'s object
    /// </summary>
    /// <param name="value"> This parameter is the top speed limit in km/h </param>
    public static void setAutoSpeed(float value)
    {
        if (TGAircraft.aircraft != null)
        {
            TGAircraft.aircraft.autoPilot.updateAutoSpeed(value);
        }
    }

    /// <summary>
    /// A setter in order to change the altimeter limitation of the autopilot as the <see cref="TGAutoPilot"/>'s object
    /// </summary>
    /// <param name="value"> This parameter is the altimeter limitation speed in km/h </param>
    public static void setAutoAltitude(float value)
    {
        if (TGAircraft.aircraft != null)
        {
            TGAircraft.aircraft.autoPilot.updateAutoAltitude(value);
        }
    }

    /// <summary>
    /// A setter in order to change the heading limitation of the autopilot as the <see cref="TGAutoPilot"/>'s object
    /// </summary>
    /// <param name="value"> This parameter is the heading limitation in degrees </param>
    public static void setAutoHeading(float value)
    {
        if (TGAircraft.aircraft != null)
        {
            TGAircraft.aircraft.autoPilot.updateAutoHeading(value);
        }
    }

    /// <summary>
    /// A setter in order to change the vertical speed limitation of the autopilot as the <see cref="TGAutoPilot"/>'s object
    /// </summary>
    /// <param name="value"> This parameter is the vertical speed limitation in km/h </param>
    public static void setAutoVerticalSpeed(float value)
    {
        TGAircraft.aircraft.autoPilot.updateAutoVerticalSpeed(value);
    }

    /// <summary>
    /// A setter to change which input device control the joystick, it will also toggles the joystick to the corresponding control device
    /// </summary>
    /// <param name="acelerometer">If "true", the input to control the joystick will be the acelerometer, otherwise, if "false", the input to control the joystick will be the mouse / touchscreen</param>
    public static void setUsingAcelerometer(bool acelerometer)
    {
        isUsingAcelerometer = acelerometer;
        if(TGAircraft.aircraft != null)
        {
            JoystickManche manche = TGAircraft.aircraft.GetComponent<JoystickManche>();
            if(manche != null)
            {
                manche.setJoystickOnScreen(isUsingAcelerometer);
            }
        }
    }

    /// <summary>
    /// A setter to change the horizontal tilt of the mobile device, only used when the AcelerometerController is active
    /// </summary>
    /// <param name="value"> The new horizontal tilt value </param>
    public static void setHorizontalTilt(float value)
    {
        if (TGAircraft.aircraft != null)
        {
            if (TGAircraft.aircraft.aircraftInfo.aircraftType == AircraftPadrao.WW2)
            {
                value = value / 1.7f;
            }
            else if (TGAircraft.aircraft.aircraftInfo.aircraftType == AircraftPadrao.Fighter)
            {
                value = value / 1.2f;
            }
        }

        TGInputsManager.horizontalTilt = value;
    }

    /// <summary>
    /// A setter to change the vertical tilt of the mobile device, only used when the AcelerometerController is active
    /// </summary>
    /// <param name="value"> The new vertical tilt value </param>
    public static void setVerticalTilt(float value)
    {
        if (TGAircraft.aircraft != null)
        {
            if (TGAircraft.aircraft.aircraftInfo.aircraftType == AircraftPadrao.WW2)
            {
                value = value / 2.5f;
            }
            else if (TGAircraft.aircraft.aircraftInfo.aircraftType == AircraftPadrao.Fighter)
            {
                value = value / 1.5f;
            }
        }

        TGInputsManager.verticalTilt = value;
    }

    /// <summary>
    /// A setter to change the sensitivity of the input which controls the joystick
    /// </summary>
    /// <param name="value"> This parameter is an float which will be multiplied by the original value of the device which controls the joystick, can use decimals as well, numbers between 1 and 4 are recommended </param>
    public static void setSensivityJoystick(float value)
    {
        TGInputsManager.sensivityJoystick = value;
    }

    /// <summary>
    /// A getter which returns the vertical tilt of the mobile device, only used when the AcelerometerController is active
    /// </summary>
    /// <returns> returns the vertical tilt as an float </returns>
    public static float getVerticalTilt()
    {
        return TGInputsManager.verticalTilt;
    }

    /// <summary>
    /// A getter which returns the horizontal tilt of the mobile device, only used when the AcelerometerController is active
    /// </summary>
    /// <returns> returns the horizontal tilt as an float </returns>
    public static float getHorizontalTilt()
    {
        return TGInputsManager.horizontalTilt;
    }

    /// <summary>
    /// A getter which returns the sensitivity of the input which controls the joystick
    /// </summary>
    /// <returns> This method returns an float which is multiplied by the original value of the device which controls the joystick, can use decimals as well, numbers between 1 and 4 are recommended </returns>
    public static float getSensivityJoystick()
    {
        return TGInputsManager.sensivityJoystick;
    }

    #region Extra Stuff

    public static string missionStartingAirport = "ASDFGH";
    public static string missionEndingAirport = "ASDFGH";
    private static int[] flaps;
    public static int qtdeEngines = 1; //qtde d motores montados
    public static int qtdeEnginesTurnedOn = 1; //qtde d motores operando

    private static float throttle;

    public static float MAX_POWER_REVERSE;


    public static float magnitudeRigidBody;

    public static Transform aircraftTransform;
    public static float verticalSpeed;

    public static Rigidbody aircraftRigidBody;
    public static float IAS;

    public static float altimeterAltitude;

    public static bool tiresBrake;
    public static bool clickAbleToOrbit;

    public static int[] autoPilotMinMaxAltitude;
    public static int[] autoPilotMinMaxSpeed;
    public static int[] autoPilotMinMaxVerticalSpeed;

    public static float distanceToAirport;
    public static float windDirection;
    public static float windSpeed;

    public static float turbulence;

    private static bool missionCompleted;
    public static bool isCockpitCamera;

    /// <summary>
    /// Use it to toggle the input between the acelerometer (true) and the mouse / touchscreen (false)
    /// </summary>
    public static bool isUsingAcelerometer;

    // Material to turn the lights on
    private static Material AirplaneMat;

    public static HUDControls hudControls;

    public HUDControls myHudControl;



    public static FSMissionController fsM;


    public void Init()
    {
        MAX_POWER_REVERSE = 0;
        magnitudeRigidBody = 0;
        throttle = 0;
        verticalSpeed = 0;
        IAS = 0;
        altimeterAltitude = 0;
        tiresBrake = false;
        clickAbleToOrbit = false;
        distanceToAirport = 0;
        missionCompleted = false;
        isCockpitCamera = false;
        isUsingAcelerometer = false;

        TGAircraft.aircraft.reverseManager.setReverseStatus(false);
        hudControls = myHudControl;
    }

    public void initFacade()
    {//Necessario para nao perder as referencia das variaveis geradas pela aeronave no inicio da missao
        Rigidbody rigidB = aircraftRigidBody;
        aircraftTransform = TGAircraft.aircraftTransform;
        aircraftType = TGAircraft.aircraft.aircraftInfo.aircraftType;
        typeAircraft = aircraftType;
        aircraftRigidBody = rigidB;

        

        throttle = 0;
        IAS = 0;
        altimeterAltitude = 0;
        distanceToAirport = float.MaxValue;
        missionCompleted = false;
        isCockpitCamera = false;

        aircraftType = TGAircraft.aircraft.aircraftInfo.aircraftType;

        MAX_POWER_REVERSE = aircraftType == AircraftPadrao.ClassicAirplane || aircraftType == AircraftPadrao.WW2 ? 0 : -0.2f;

        // [0] is the minimum value // [1] is the maximum value
        autoPilotMinMaxAltitude = new int[2];
        autoPilotMinMaxSpeed = new int[2];
        autoPilotMinMaxVerticalSpeed = new int[2];
        autoPilotMinMaxAltitude[0] = 0;
        autoPilotMinMaxAltitude[1] = aircraftType == AircraftPadrao.ClassicAirplane || aircraftType == AircraftPadrao.WW2 ? 1400 : 3000;
        autoPilotMinMaxSpeed[0] = 0;
        autoPilotMinMaxSpeed[1] = aircraftType == AircraftPadrao.ClassicAirplane || aircraftType == AircraftPadrao.WW2 ? 350 : 800;
        autoPilotMinMaxVerticalSpeed[0] = aircraftType == AircraftPadrao.ClassicAirplane || aircraftType == AircraftPadrao.WW2 ? 0 : 0;
        autoPilotMinMaxVerticalSpeed[1] = aircraftType == AircraftPadrao.ClassicAirplane || aircraftType == AircraftPadrao.WW2 ? 70 : 200;

        flaps = new int[TGAircraft.aircraft.flapManager.flaps.Length];
        for (int i = 0; i < flaps.Length; i++)
        {
            flaps[i] = (int)TGAircraft.aircraft.flapManager.flaps[i];
        }

        TGAircraftDependency[] dependency = FindObjectsOfType<TGAircraftDependency>();
        for (int i = 0; i < dependency.Length; i++)
        {
            dependency[i].aircraftOnScene();
            dependency[i].confirmStarted();
        }


        setSpoiler(false);
    }

    #endregion

    /// <summary>
    /// Important method which represents a call to go back to the main menu scene
    /// </summary>
    public static void returnT0MainMenu()
    {
        Time.timeScale = 1;
        TGAircraft.aircraft = null;

        TGTools.LoadScene("MenuScene");
    }

    /// <summary>
    /// This method marks the mission as completed, unlocks the next mission and opens up the Victory Page choices of the HUD
    /// </summary>
    public static void setMissionComplete()
    {
        missionCompleted = true;
        if (!TGGameManager.isFsMission && !TGGameManager.isTutorial)
        {
            string scene = PlayerPrefs.GetString("SELECTED_MISSION_BUNDLE");
            string number = PlayerPrefs.GetString("SELECTED_MISSION_FLIGHT_NUMBER");
            int nextMission = int.Parse(number) + 1;
            PlayerPrefs.SetInt("MISSION_UNLOCKED_" + scene + "_" + nextMission, 1);
        }

        hudControls.setMissionStatus(true, false);
    }

    /// <summary>
    /// This method shows the mission as failed on the HUD, unless the mission was already completed
    /// <see cref="HUDControls"/>
    /// </summary>
    public static void setMissionFailed()
    {
        if (!missionCompleted)
        {
            hudControls.setMissionStatus(false, false);
        }
    }

    /// <summary>
    /// A setter to set the distance to target on the HUD
    /// </summary>
    /// <param name="distance"> The distance, in meters </param>
	public static void setDistanceToAirport(float distance)
    {
        distanceToAirport = distance;
    }

    /// <summary>
    /// A getter which returns the distance to target in KM, verifying also if its current mission is an Free Flight or an Tutorial or a normal mission 
    /// </summary>
    /// <returns>Returns the distance to Target in Kilometers, clamped at 99999</returns>
    public static int getDistanceToAirport()
    {
        int distance;
        if (!TGGameManager.isFsMission)
        {
            if (TGGameManager.Instance.waypointsToPass.Count > 0)
            {
                distance = (int)Vector3.Distance(TGGameManager.Instance.waypointsToPass[0].transform.position, TGAircraft.aircraftTransform.position);
            }
            else
            {
                distance = (int)distanceToAirport;
            }

            distance = (int)TGStaticsAndTools.clamp(distance / 1000, 0, 99999);
            return distance;
        }
        
        if (fsM == null)
        {
            return 0;
        }

        if (fsM.Targets.Count > 0 && fsM.CountOfObjectives < fsM.Targets.Count)
        {
            distance = (int)Vector3.Distance(TGAircraft.aircraftTransform.position, fsM.Targets[fsM.CountOfObjectives].position);
            distance = (int)TGStaticsAndTools.clamp(distance / 1000, 0, 99999);
            return distance;
        }
        if (fsM.TotalObjectives > 0 && fsM.CountOfObjectives < fsM.WayPoint.Count)
        {
            distance = (int)Vector3.Distance(TGAircraft.aircraftTransform.position, fsM.WayPoint[fsM.CountOfObjectives].position);
            distance = (int)TGStaticsAndTools.clamp(distance / 1000, 0, 99999);
            return distance;
        }
        if(fsM.TotalObjectives == 1 && fsM.CountOfObjectives == 1 && fsM.WayPoint.Count == 1)
        {
            distance = (int)Vector3.Distance(TGAircraft.aircraftTransform.position, fsM.WayPoint[0].position);
            distance = (int)TGStaticsAndTools.clamp(distance / 1000, 0, 99999);
            return distance;
        }
       
        return 0;
            
    }

    /// <summary>
    /// A getter of the estimated time of arrival, based on the current airspeed and the distance to target
    /// </summary>
    /// <returns>Returns hours and minutes in a string var</returns>
    public static string getETA()
    {
        if (TGAircraft.aircraft == null)
        {
            return string.Empty;
        }
            
        float velocity = TGAircraft.aircraft.IAS;
        float vInKmH = TGStaticsAndTools.clamp(velocity * 0.53f, 0.1f, 9999); // we need to guarantee that no 0 values go in here
        float distance = getDistanceToAirport();
        float time = distance / vInKmH;
        time = TGStaticsAndTools.clamp(time, 0, 999);

        int hours = (int)time;
        int minutes = (int)((time - (int)time) * 60);

        return hours > 23 ? "---" : hours + ":" +  (minutes < 10 ? ("0" + minutes) : ("" + minutes));
    }
}
