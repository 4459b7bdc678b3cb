/*
 * Plays ground smoke and a sound when StartProccess is called. It stops the smoke once the
 * aircraft has spent more than 0.5 s in total above the height recorded at that call.
 * StartProccess sets myY and DoProcces, which Update reads each frame. Ski helicopters disable the
 * component and skip everything else.
 */
using UnityEngine;

public class RoadSmokeManager : MonoBehaviour {

    public AudioSource audioSource;
    float myY;
    bool DoProcces = false;
    public ParticleSystem MyParticle;
    float SizeMultiplierBySpeed = 1;
    float EmissionMultiplierBySpeed = 0;
	const float MaxTimerToDescolar = 0.5F;
    float DescolarTimer = 0;

    public void StartProccess()
    {
        if (TGAircraft.aircraft.IsSkiHelicopter)
        {
            if (enabled)
            {
                enabled = false;
            }
            return;
        }

        // Because of the 0.5 margin, height gains of 0.5 or less never advance the timer.
        myY = TGAircraft.aircraftTransform.position.y + 0.5f;

        // Example: IAS 60 on an aircraft of size 25 gives start size 1 × 3 = 3 and emission rate
        // 40. IAS 30 on size 10 gives 0.65 and 15.
        SizeMultiplierBySpeed = TGAircraft.aircraft.IAS > 50 ? 1.0F : 0.65F;
        float selfSize = TGAircraft.aircraft.aircraftInfo.aircraftSize < 20 ? 1 : 3;
        SizeMultiplierBySpeed *= selfSize;

        EmissionMultiplierBySpeed = TGAircraft.aircraft.IAS > 50 ? 40 : 15;
        MyParticle.SetEmissionEnabled(true);
        MyParticle.SetEmissionRateOverTime(EmissionMultiplierBySpeed);
        MyParticle.SetStartSize(SizeMultiplierBySpeed);

 

        if (!MyParticle.isPlaying)
        {
            MyParticle.Play();
        }

        float aircraftMag = TGAircraft.aircraft.magnitudeRigidbody;
        // Rigidbody magnitude is capped at 1 before being scaled by the master volume.
        audioSource.volume = aircraftMag >= 1.0f ? 1.0f : aircraftMag;
        audioSource.volume *= AudioSettings.masterVolumeValue;
        // The integer Random.Range excludes 4, so pitch is 0.8, 0.9, 1.0 or 1.1.
        audioSource.pitch = 0.8f + (Random.Range(0, 4) / 10.0f);

        if (!audioSource.isPlaying)
        {
            audioSource.Play();
        }

        DoProcces = true;
    }

    void Update()
    {
        if (!DoProcces)
        {
            return;
        }

        if (TGAircraft.aircraftTransform.position.y > myY)
        {
            // The timer is not reset when the aircraft drops back to myY, so time spent above adds
            // up across bounces.
            DescolarTimer += Time.deltaTime;
            if(DescolarTimer > MaxTimerToDescolar)
            {
                DescolarTimer = 0;
                MyParticle.Stop();
                DoProcces = false;
            }
        }
    }
}
