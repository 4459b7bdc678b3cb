/*
 * Only a reference to the HUD throttle object; holds no logic.
 */
using UnityEngine;

public class HUDReferenceToDisables : MonoBehaviour
{
	public GameObject hudThrottle;
}
