using UnityEngine;

/// <summary>
/// Added to a revived aircraft: on its first physics step it gives the aircraft forward speed
/// (half its maximum airspeed) so it flies again, then removes itself.
/// </summary>
public class FSAccelerateAirplane : MonoBehaviour
{
	void FixedUpdate()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		// IAS is in knots; 1 knot is 0.5144 m/s.
		body.velocity = transform.forward * (TGAircraft.aircraft.maxIAS * 0.5f * 0.5144f);
		body.angularVelocity = Vector3.zero;
		Destroy(this);
	}
}
