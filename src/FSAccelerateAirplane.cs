using UnityEngine;

// Added to a revived aircraft, so that it flies again.
public class FSAccelerateAirplane : MonoBehaviour
{
	void FixedUpdate()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		// TGAircraft gives IAS in km/h; 3.6 km/h is 1 m/s.
		body.velocity = transform.forward * (TGAircraft.aircraft.maxIAS * 0.5f / 3.6f);
		body.angularVelocity = Vector3.zero;
		Destroy(this);
	}
}
