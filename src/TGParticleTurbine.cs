/*
 * Uses one particle system to draw exhaust for every turbine. Each frame it moves the emitter to
 * each turbine position and emits 2 particles there. Every 10th frame it sets the particle start
 * size from the throttle, scaled by aircraft size. For Airplane and WW2 types the emitter is
 * destroyed and the component disabled.
 */
using UnityEngine;

public class TGParticleTurbine : MonoBehaviour {

    public ParticleSystem emiter;

    private int ctd = 0;

    private Transform emiterTransform;
    private Transform[] turbines;

    private float maxSize = 3;

    // Use this for initialization
    void Start()
    {
        // The turbine list is copied once here, so turbines added to lstTurbinesVetor later are
        // not followed.
        GameObject[] _turbines = TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor;

        turbines = new Transform[_turbines.Length];

        emiterTransform = emiter.transform;

        for (int i = 0; i < turbines.Length; i++)
        {
            turbines[i] = _turbines[i].transform;
        }

        // Aircraft size 50 gives a maximum particle size of 2.
        maxSize = (TGAircraft.aircraft.aircraftInfo.aircraftSize / 25);

        if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Airplane || TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.WW2)
        {
            Destroy(emiter);
            this.enabled = false;
        }

        // Destroy is deferred until the end of the frame, so emiter is still usable here even in
        // the destroy branch.
        ParticleSystem.MainModule main = emiter.main;
        main.maxParticles = 2000;

    }

    // Update is called once per frame
    void Update () {

        if (TGAircraft.aircraft == null)
            return;

        if (emiter == null)
            return;

        ctd++;

        for (int i = 0; i < turbines.Length; i++)
        {
            Vector3 pos = turbines[i].position;

            // Any NaN or infinite coordinate sends that turbine's particles to the world origin.
            if (float.IsNaN(pos.x) || float.IsInfinity(pos.x)) pos = Vector3.zero;
            if (float.IsNaN(pos.y) || float.IsInfinity(pos.y)) pos = Vector3.zero;
            if (float.IsNaN(pos.z) || float.IsInfinity(pos.z)) pos = Vector3.zero;

            emiterTransform.position = pos;

            emiter.Emit(2);
        }

        if(ctd%10==0)
        {
            float percent = TGAircraftFacade.getThrottle();

            if (emiter != null)
            {
                float next = percent * maxSize;
                // Size never drops below 1. For example, throttle 0.3 with maxSize 2 gives 0.6,
                // which is raised to 1; throttle 1 with size 75 gives 3.
                next = (next <= 1) ? 1 : next;

                ParticleSystem.MainModule main = emiter.main;
                main.startSize = next;
            }
        }
    }
}
