/*
 * Moves the landing gear by playing one Animation clip forward to retract it and backward to lower
 * it. tryingToSetGear holds a request open for one second. LateUpdate starts a toggle only when no
 * animation is running, and it schedules Unblock for when the clip ends. Unblock turns the
 * transition state into GEAR_UP or GEAR_DOWN and updates the wheels manager and the front light.
 * closeInstantly and ForceGearDown jump straight to a final pose at 100 times speed, with no
 * blocking window.
 */
using UnityEngine;

public class GearManager : TGAircraftDependency
{
    public static int GEAR_DOWN = 1;
    public static int GEAR_UP = 2;
    public static int GEAR_DOWN_TO_UP = 3;
    public static int GEAR_UP_TO_DOWN = 4;

    public AudioSource gearSound;
    public AudioSource gearSoundEnd;
    public int GEAR_STATE;
    /// <summary>
    /// Playback speed of the clip, which also sets how long a toggle blocks: a 2 second clip at 0.1
    /// takes 20 seconds.
    /// </summary>
    public float speed = 0.1f;
    private bool changeState;
    public bool animating;
    private Animation animAircraft;

    /// <summary>
    /// Despite its name, true here means the gear is retracted, so the next toggle plays the clip
    /// backward to lower it; aircraftOnScene starts it false with the gear down.
    /// </summary>
    private bool gearDown;
    public string animationName;
    public TGLight farolFront;
    private bool gKeyPressed;

    public override void aircraftOnScene()
    {
        animAircraft = GetComponentInChildren<Animation>();
        GEAR_STATE = GEAR_DOWN;
        gearDown = false;
    }

    public bool isBlocked()
    {
        return animating;
    }

    /// <summary>
    /// LateUpdate never clears the flag; only the one-second timer does, so a press made during an
    /// animation still acts if that animation ends within the second.
    /// </summary>
    public void tryingToSetGear()
    {
        gKeyPressed = true;
        Invoke("cancelGPressed", 1);
    }

    void cancelGPressed()
    {
        gKeyPressed = false;
    }

    public void closeInstantly()
    {
        TGAircraft.aircraft.gearDown = true;
        // The local toggle now says up, so the next press lowers the gear.
        gearDown = true;
        // Plays the clip forward from its end at 100 times speed, so it holds the retracted pose.
        animAircraft[animationName].normalizedTime = 1.0f;
        animAircraft[animationName].speed = speed * 100;
        animAircraft.Play(animationName);
        GEAR_STATE = GEAR_UP;
        TGAircraft.aircraft.wheelsManager.setGearState(false);
        if (TGAircraft.aircraft.aircraftInfo.aircraftType != TGAircraftBuilder.AircraftPadrao.WW2)
            farolFront.turnLightOnOff(false);
        TGAircraft.aircraft.mainWheels.gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        // Both halves require no running animation, so a request made mid-animation is lost unless
        // it is still pending when Unblock clears animating.
        if ((gKeyPressed && !animating) || (changeState && !animating))
        {            
            if (gearDown == true)
            {
                animAircraft[animationName].normalizedTime = 1.0f;
                animAircraft[animationName].speed = -speed;
                GEAR_STATE = GEAR_UP_TO_DOWN;
            }
            else
            {
                animAircraft[animationName].normalizedTime = 0.0f;
                animAircraft[animationName].speed = speed;
                GEAR_STATE = GEAR_DOWN_TO_UP;
            }
            gearSound.volume = 2;
            gearSound.Play();
            animating = true;
            gearDown = !gearDown;
            changeState = false;
            TGAircraft.aircraft.gearDown = gearDown;
            animAircraft.Play(animationName);
            Invoke("Unblock", animAircraft[animationName].length / speed);            
        }else{
            changeState = false;
        }
    }

    public void Unblock()
    {
        animating = false;
        gearSoundEnd.Play();
        if(GEAR_STATE == GEAR_UP_TO_DOWN){
            GEAR_STATE = GEAR_DOWN;
            TGAircraft.aircraft.wheelsManager.setGearState(true);
            if (TGAircraft.aircraft.aircraftInfo.aircraftType != TGAircraftBuilder.AircraftPadrao.WW2)
                farolFront.turnLightOnOff(true);
        }
        else if(GEAR_STATE == GEAR_DOWN_TO_UP){
            GEAR_STATE = GEAR_UP;
            TGAircraft.aircraft.wheelsManager.setGearState(false);
            if (TGAircraft.aircraft.aircraftInfo.aircraftType != TGAircraftBuilder.AircraftPadrao.WW2)
                farolFront.turnLightOnOff(false);
        }
    }

    /// <summary>
    /// Snaps to the lowered pose by playing backward at 100 times speed from the clip's current
    /// time, and resets every flag so the next toggle retracts.
    /// </summary>
    public void ForceGearDown()
    {
        // A pending Unblock of an interrupted animation would end the next one early.
        CancelInvoke("Unblock");
        animAircraft[animationName].speed = -speed * 100;
        animAircraft.Play(animationName);
        gearDown = false;
        animating = false;
        changeState = false;
        TGAircraft.aircraft.gearDown = true;
        GEAR_STATE = GEAR_DOWN;
        TGAircraft.aircraft.wheelsManager.setGearState(true);        
    }

}
