using UnityEngine;

// Ground contact of the aircraft's crash meshes (TGDestroyAircraft.colliders): each physics step
// every vertex of those meshes (or the part's origin when it has no mesh) that touches or has gone
// below the terrain (layer 8) scrapes. A scrape shows a spark and counts toward destruction, and
// its spot is tested for water.
public class TGCrashSensor : MonoBehaviour
{
	// A point within this height above the ground touches it.
	private const float contactHeight = 0.1f;
	private const int terrainMask = 256;
	private const float castHeight = 10f;

	private TGDestroyAircraft destroyAircraft;
	private TGDestroyRcManager rcManager;

	void Start()
	{
		destroyAircraft = GetComponent<TGDestroyAircraft>();
		rcManager = transform.root.GetComponentInChildren<TGDestroyRcManager>();
	}

	void FixedUpdate()
	{
		// A wreck no longer scrapes.
		if (TGAircraft.aircraft == null || destroyAircraft.isAirplaneDead)
		{
			return;
		}

		// Contacts are numbered in the order found; the spark pool shows the first ones.
		int contact = 0;
		Transform[] parts = destroyAircraft.colliders;
		for (int i = 0; i < parts.Length; i++)
		{
			MeshFilter meshFilter = parts[i].GetComponent<MeshFilter>();
			Vector3[] points = meshFilter != null ? meshFilter.sharedMesh.vertices : new Vector3[] { Vector3.zero };
			for (int p = 0; p < points.Length; p++)
			{
				Vector3 point = parts[i].TransformPoint(points[p]);
				RaycastHit hit;
				if (Physics.Raycast(point + Vector3.up * castHeight, Vector3.down, out hit, castHeight + contactHeight, terrainMask, QueryTriggerInteraction.Ignore))
				{
					destroyAircraft.updateSparkePosition(contact, hit.point, true);
					WaterCollision.TestCollision(hit.point + Vector3.up);
					// An RC aircraft breaks up: the piece named as the scraping part comes off.
					if (rcManager != null)
					{
						rcManager.destruirPeca(parts[i].name);
					}
					contact++;
				}
			}
		}
	}
}
