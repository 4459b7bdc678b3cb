using UnityEngine;

/// <summary>
/// References to HUD parts that other scripts reset or disable (the throttle slider's object).
/// </summary>
public class HUDReferenceToDisables : MonoBehaviour
{
	public GameObject hudThrottle;
}
