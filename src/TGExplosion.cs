/*
 * Scales an explosion's particles to the aircraft size and removes the object after 200 frames.
 */
using UnityEngine;

public class TGExplosion : MonoBehaviour {
	public ParticleSystem fireSmoke;
	public ParticleSystem ring;
	int ctdDestroy = 0;


	void Start () {
		float escala = TGStaticsAndTools.clamp(TGAircraft.aircraft.aircraftInfo.aircraftSize / 74, 0.1f, 1f);
		fireSmoke.SetStartSize(40f * escala);
        // Ring size by aircraft size: under 10 gives 1, under 20 gives 2, under 50 gives 3,
        // otherwise 5.
        ring.SetStartSize(TGAircraft.aircraft.aircraftInfo.aircraftSize < 10 ? 1 : TGAircraft.aircraft.aircraftInfo.aircraftSize < 20 ? 2 : TGAircraft.aircraft.aircraftInfo.aircraftSize < 50 ? 3 : 5);
    }
	


	void Update () {
		ctdDestroy +=1;
		// Lifetime counts frames, not seconds, so at 60 fps it lasts about 3.3 s.
		if(ctdDestroy == 200)
			Destroy(gameObject);
	}
}
