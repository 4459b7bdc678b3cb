/*
 * Only holds an inspector-assigned cockpit Light; the class has no behavior of its own.
 */
using UnityEngine;

public class TGCockpitLight : MonoBehaviour {
	public Light cockpitLight;

}
