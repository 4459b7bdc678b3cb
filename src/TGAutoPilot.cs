/*
 * Steers an aircraft each frame toward target speed, heading, altitude and vertical speed by
 * writing control inputs through the static TGAircraftFacade. Targets come from
 * updateAircraftPilot or the single-value setters. Update acts only while autoPilotOn is set and
 * TGAircraft.aircraft exists. Helicopters go to UpdateHelicopter; airplanes use clamped errors
 * eased with Lerp. In both paths aileron and rudder receive the same value.
 */
using UnityEngine;

public class TGAutoPilot : MonoBehaviour
{
    public Vector3 autoInput = Vector3.zero;
    public bool autoPilotOn;
    public float autoSpeed;
    public float autoHeading;
    /// <summary>
    /// Only set through updateAircraftPilot or updateAutoVerticalSpeed; while 0, the airplane pitch
    /// target is 0 and the helicopter vertical target is 0.
    /// </summary>
    private float autoVerticalSpeed;
    public float autoAltitude;

    /// <summary>
    /// Helicopter pitch target carried between frames so it can ramp gradually.
    /// </summary>
    private float lastAngle;
    // Use this for initialization
    void Start()
    {
        // Gives the rigid body a starting world velocity of 1 along z.
        TGAircraftFacade.aircraftRigidBody.velocity = new Vector3(0, 0, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (autoPilotOn && TGAircraft.aircraft != null)
        {
            //Update autopilot if its a Helicopter
            if (TGAircraftFacade.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter)
            {
                UpdateHelicopter();
                return;
            }

            //Update autopilot if its a Airplane
            float lerpMultiplier = Time.deltaTime * 10;

            //Heading
            float heading = TGAircraft.aircraftTransform.eulerAngles.y;
            // DeltaAngle gives the shortest signed difference; clamped to ±30 and divided by 60 it
            // targets ±0.5. Heading 350 with target 10 gives +20, or 0.33.
            float diffHeading = Mathf.DeltaAngle(heading, autoHeading);
            if (Mathf.Abs(diffHeading) > 30) diffHeading = 30 * Mathf.Sign(diffHeading);

            //Aileron
            float aileronValue = Mathf.Lerp(TGAircraftFacade.getAileronInput(), diffHeading / 60, lerpMultiplier);
            TGAircraftFacade.setAileronInput(aileronValue);

            //Rudder
            TGAircraftFacade.setRudderInput(aileronValue);

            //Vertical Speed
            float altDifff = TGAircraftFacade.altimeterAltitude - autoAltitude;
            Vector3 vec3Forward = TGAircraftFacade.aircraftTransform.forward;
            Vector3 projVecForwardGround = Vector3.ProjectOnPlane(vec3Forward, Vector3.up);
            float anglePitch;
            // altDifff is current minus target, so positive when above. The pitch target is
            // asin(vertical speed / IAS) in degrees, capped at 30; vertical speed 10 at IAS 20
            // gives 30. When IAS does not exceed the vertical speed, asin is skipped and 30 is
            // used.
            if (TGAircraft.aircraft.IAS > autoVerticalSpeed)
            {
                anglePitch = Mathf.Asin(autoVerticalSpeed / TGAircraft.aircraft.IAS) * Mathf.Rad2Deg;
                if (anglePitch > 30) anglePitch = 30;
                anglePitch *= Mathf.Sign(altDifff);
            }
            else
            {
                anglePitch = 30 * Mathf.Sign(altDifff);
            }
            // Inside 200 of the target altitude the pitch scales down linearly; 100 away gives
            // half.
            if (Mathf.Abs(altDifff) < 200)
            {
                anglePitch = Mathf.Lerp(0, anglePitch, Mathf.Abs(altDifff) / 200);
            }

            // Signed pitch around the aircraft's right axis; nose up gives a negative angle,
            // matching the negative target used when below altitude.
            float pitchAngle = Vector3.SignedAngle(projVecForwardGround, vec3Forward, TGAircraftFacade.aircraftTransform.right);

            float angleDiff = 0;
            // Beyond ±30 of pitch the command pushes straight back toward level; otherwise it
            // steers toward the target. The result is clamped so the elevator stays within -1..1.
            if (Mathf.Abs(pitchAngle) > 30)
            {
                angleDiff = -30 * Mathf.Sign(pitchAngle);
            }
            else
            {
                angleDiff = Mathf.DeltaAngle(pitchAngle, anglePitch);
            }
            if (Mathf.Abs(angleDiff) > 30) angleDiff = 30 * Mathf.Sign(angleDiff);

            float elevatorValue = -(angleDiff / 30);
            TGAircraftFacade.setElevatorInput(Mathf.Lerp(TGAircraftFacade.getElevatorInput(), elevatorValue, lerpMultiplier));

            //Throttle
            float speedDiff = autoSpeed - TGAircraft.aircraft.IAS;
            if(Mathf.Abs(speedDiff) > 20) speedDiff = 20 * Mathf.Sign(speedDiff);
            speedDiff /= 20;
            // Too fast maps to 0; too slow up to 20 gives 0..1 directly.
            if (speedDiff < 0) speedDiff = 0;
            float valueThrottle = Mathf.Lerp(TGAircraftFacade.getThrottle(), speedDiff, lerpMultiplier);
            // Throttle changes only while its target is over 0.1 away, which keeps tiny differences
            // from reaching the aircraft.
            if(Mathf.Abs(speedDiff - TGAircraftFacade.getThrottle()) > 0.1f)
            {
                TGAircraftFacade.changeThrottle(valueThrottle);
            }
        }
    }

    /// <summary>
    /// Computes the helicopter's roll, pitch and throttle, then writes all four inputs together at
    /// the end.
    /// </summary>
    void UpdateHelicopter()
    {
        float lerpMultiplier = Time.deltaTime * 10;

        /*Pitch*/
        Vector3 vec3Forward = TGAircraftFacade.aircraftTransform.forward;
        Vector3 projVecForwardGround = Vector3.ProjectOnPlane(vec3Forward, Vector3.up);
        float pitchAngle = Vector3.SignedAngle(projVecForwardGround, vec3Forward, TGAircraftFacade.aircraftTransform.right);

        /*Roll*/
        float heading = TGAircraft.aircraftTransform.eulerAngles.y;
        float diffHeading = Mathf.DeltaAngle(heading, autoHeading);
        if (Mathf.Abs(diffHeading) > 30) diffHeading = 30 * Mathf.Sign(diffHeading);

        float aileronValue = Mathf.Lerp(TGAircraftFacade.getAileronInput(), diffHeading / 60, lerpMultiplier);

        /*Speed and Rotation*/
        float anglePitch;

        Vector3 vecVelocity = TGAircraftFacade.aircraftRigidBody.velocity;
        // Angle between the flat nose direction and the velocity; cosine keeps the horizontal
        // part, and 3.6 turns m/s into km/h, so 10 m/s level flight is 36 km/h.
        float angleToRight = Vector3.SignedAngle(projVecForwardGround, vecVelocity, TGAircraftFacade.aircraftTransform.right);

        float speedMagnitede = vecVelocity.magnitude;
        float speedHorizontal = Mathf.Cos(angleToRight * Mathf.Deg2Rad) * speedMagnitede * 3.6f;
        float diffSpeed = autoSpeed - speedHorizontal;

        // A target speed of 0 or less forces pitch 0. Beyond a 10 km/h error the pitch heads for
        // 9.5 or 0 at full rate; within it the rate scales with the error.
        if(autoSpeed > 0)
        {
            if (Mathf.Abs(diffSpeed) > 10)
            {
                if(diffSpeed > 0)
                {
                    anglePitch = Mathf.Lerp(lastAngle, 9.5f, lerpMultiplier);
                }
                else
                {
                    anglePitch = Mathf.Lerp(lastAngle, 0, lerpMultiplier);
                }
            }
            else if(diffSpeed > 0)
            {
                anglePitch = Mathf.Lerp(lastAngle, 9.5f, (diffSpeed/10) * lerpMultiplier);
            }
            else
            {
                anglePitch = Mathf.Lerp(lastAngle, 0, (-diffSpeed / 10) * lerpMultiplier);
            }
        }
        else
        {
            anglePitch = 0;
        }

        // Caps the change per frame at |speed error| / 1000 degrees; a 50 km/h gap allows 0.05
        // degrees per frame.
        float multiplier_vel = Mathf.Abs(diffSpeed) / 1000;

        float diffAngle = anglePitch - lastAngle;
        if(diffAngle > 0)
        {
            if(diffAngle > multiplier_vel)
            {
                anglePitch = lastAngle + multiplier_vel;
            }
        }
        else if (diffAngle < 0)
        {
            if(diffAngle < -multiplier_vel)
            {
                anglePitch = lastAngle - multiplier_vel;
            }
        }

        lastAngle = anglePitch;

        // The elevator is scaled to a ±9.5 degree error, giving -1..1 before easing.
        float angleDiff = Mathf.DeltaAngle(pitchAngle, anglePitch);
        if (Mathf.Abs(angleDiff) >= 9.5f) angleDiff = 9.5f * Mathf.Sign(angleDiff);
        float elevatorValue = -(angleDiff / 9.5f);
        elevatorValue = Mathf.Lerp(TGAircraftFacade.getElevatorInput(), elevatorValue, lerpMultiplier);


        /*Vertical Speed*/
        float altDifff = autoAltitude - TGAircraftFacade.altimeterAltitude;
        float throttleValue = 0;
        float desiredVericalSpeed;
        if (Mathf.Abs(altDifff) < 200)
        {
            desiredVericalSpeed = autoVerticalSpeed * (altDifff / 200);
        }
        else
        {
            desiredVericalSpeed = autoVerticalSpeed * Mathf.Sign(altDifff);
        }

        // Vertical speed in km/h, taken from the sine of the same angle and negated so a climb is
        // positive.
        float vertical_speed = (-(Mathf.Sin(angleToRight * Mathf.Deg2Rad) * speedMagnitede * 3.6f));
        float diffVerticalSpeed = desiredVericalSpeed - vertical_speed;

        float curThrottle = TGAircraftFacade.getThrottle();

        // FloorToInt > 0 means at least 1 and CeilToInt < 0 means at most -1, so an error strictly
        // between -1 and 1 holds the throttle. Small errors nudge the throttle within 0.25..1; an
        // error of 25 aims 0.005 above its current value.
        if (Mathf.Abs(diffVerticalSpeed) < 50)
        {
            if (Mathf.FloorToInt(diffVerticalSpeed) > 0)
            {
                throttleValue = Mathf.Lerp(curThrottle, curThrottle + 0.01f * (diffVerticalSpeed / 50), lerpMultiplier);
                if (throttleValue > 1)
                {
                    throttleValue = 1;
                }
            }
            else if (Mathf.CeilToInt(diffVerticalSpeed) < 0)
            {
                throttleValue = Mathf.Lerp(curThrottle, curThrottle + 0.01f * (diffVerticalSpeed / 50), lerpMultiplier);
                if (throttleValue < 0.25f)
                {
                    throttleValue = 0.25f;
                }
            }
            else
            {
                throttleValue = curThrottle;
            }

        }
        else
        {
            // Large errors drive the throttle toward 1 for climbing or 0.25 for descending.
            if (Mathf.FloorToInt(diffVerticalSpeed) > 0)
            {
                throttleValue = Mathf.Lerp(curThrottle, 1, lerpMultiplier);
            }
            else if (Mathf.CeilToInt(diffVerticalSpeed) < 0)
            {
                throttleValue = Mathf.Lerp(curThrottle, 0.25f, lerpMultiplier);
            }
            else
            {
                throttleValue = curThrottle;
            }
        }

        //set values to the aircraft
        TGAircraftFacade.setAileronInput(aileronValue);
        TGAircraftFacade.setRudderInput(aileronValue);
        TGAircraftFacade.setElevatorInput(elevatorValue);
        TGAircraftFacade.changeThrottle(throttleValue);
    }

    /// <summary>
    /// Sets all four targets at once; the altitude here skips the 300 floor that updateAutoAltitude
    /// applies.
    /// </summary>
    public void updateAircraftPilot (float speed, float altitude, float heading, float verticalSpeed)
    {
        autoSpeed = speed;
        autoHeading = heading;
        autoVerticalSpeed = verticalSpeed;
        autoAltitude = altitude;
    }

    public void updateAutoSpeed(float value)
    {
        autoSpeed = value;
    }

    public void updateAutoAltitude(float value)
    {
        // Altitude targets below 300 become 300; a request for 120 stores 300.
        if(value < 300)
        {
            autoAltitude = 300;
        }
        else
        {
            autoAltitude = value;
        }
    }

    public void updateAutoHeading(float value)
    {
        autoHeading = value;
    }

    public void updateAutoVerticalSpeed(float value)
    {
        autoVerticalSpeed = value;
    }
}
