/*
 * Scales the flame particles by aircraft size; at full scale they start at size 10 and speed 30.
 */
using UnityEngine;

public class TGFlame : MonoBehaviour {
	public ParticleSystem flameParticle;
	
	
	void Start () {
		float escala = TGStaticsAndTools.clamp(TGAircraft.aircraft.aircraftInfo.aircraftSize / 74, 0.1f, 1f);
		flameParticle.SetStartSize(10f * escala);
		flameParticle.SetStartSpeed(30f * escala);
	}
}
