/*
 * Drives a jet exhaust particle emitter from the throttle. Once aircraftOnScene starts a repeating
 * 0.1 s update, the clamped throttle sets a target start speed between minSpeed and maxSpeed. The
 * current speed creeps toward that target, and the particle size switches between zero and
 * constantValue.
 */
using UnityEngine;

public class JetEngineManager : TGAircraftDependency {

    public ParticleSystem emiter;
    float speedHasToBe = 0;
    float speed = 0;
    float minSpeed = 1, maxSpeed = 3;
    float constantValue = 1.3f;
	
    private void Start () {
        if (TGAircraft.aircraft.GetComponent<TGF117>() || TGAircraft.aircraft.GetComponent<TGb2>()) {
            enabled = false;
        }
		speedHasToBe = minSpeed;
       

        // An aircraft whose name contains "spaceshuttle" gets 3.5 instead of the default 1.3.
        if (TGAircraft.aircraft.name.IndexOf("spaceshuttle") >= 0) {
            constantValue = 3.5f;
        }

    }

	public override void aircraftOnScene ()
	{
		speedHasToBe = minSpeed;
		InvokeRepeating("updateJetEngine", 0.1f, 0.1f);
	}

    void updateJetEngine()
    {
        float throttle = TGAircraftFacade.getThrottle();
		
        float clampedThrottle = TGStaticsAndTools.clamp (throttle , 0 , 1.0f);

		// Example: throttle 0.5 gives 1 + 0.5 × (3 − 1) = 2.
		speedHasToBe = minSpeed + clampedThrottle * (maxSpeed - minSpeed);

		// Speed moves 0.05 per 0.1 s tick, so going from 1 to 3 takes about 40 ticks. Once it
		// reaches the target, it steps back and forth across it.
		speed += (speed < speedHasToBe) ? 0.05f : -0.05f;

		var main = emiter.main;
		var startSpeed = main.startSpeed;
		
		// Throttle of 0.1 or less sets the start size to zero, so particles are emitted invisibly.
		emiter.SetStartSize(clampedThrottle > 0.1F ? constantValue : 0.0F);
		
		startSpeed.constant = speed; 
		main.startSpeed = startSpeed;
    }
}
