using UnityEngine;

public static class TGMath
{
	// In the x/z plane (y is ignored, the crossing gets y = 0). Each segment is taken as reaching
	// tolerance (in plane units) past both of its ends; parallel segments never cross.
	public static bool CheckSegmentsCrossnew(Vector3 a1, Vector3 a2, Vector3 b1, Vector3 b2, out Vector3 crossing, float tolerance)
	{
		crossing = Vector3.zero;

		float ax = a2.x - a1.x;
		float az = a2.z - a1.z;
		float bx = b2.x - b1.x;
		float bz = b2.z - b1.z;

		float denominator = ax * bz - az * bx;
		if (denominator == 0f)
		{
			return false;
		}

		float dx = b1.x - a1.x;
		float dz = b1.z - a1.z;

		// Position of the crossing along each segment: 0 at its first point, 1 at its second.
		float t = (dx * bz - dz * bx) / denominator;
		float u = (dx * az - dz * ax) / denominator;

		float aSlack = tolerance / Mathf.Sqrt(ax * ax + az * az);
		float bSlack = tolerance / Mathf.Sqrt(bx * bx + bz * bz);

		if (t < -aSlack || t > 1f + aSlack || u < -bSlack || u > 1f + bSlack)
		{
			return false;
		}

		crossing = new Vector3(a1.x + t * ax, 0f, a1.z + t * az);
		return true;
	}
}
