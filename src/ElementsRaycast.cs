/*
 * Draws a red editor gizmo line from this object straight down to y = -1000 while the root's
 * WaypointCreatorForMatrix has castRaycast set.
 */
using UnityEngine;

public class ElementsRaycast : MonoBehaviour
{
	private WaypointCreatorForMatrix waypointCreatorForMatrix;

	private void OnDrawGizmos()
	{
		if (!waypointCreatorForMatrix)
		{
			// The lookup is cached after the first success and repeats on every draw while no
			// component is found.
			waypointCreatorForMatrix = base.transform.root.GetComponent<WaypointCreatorForMatrix>();
		}
		if (waypointCreatorForMatrix && waypointCreatorForMatrix.castRaycast)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawLine(base.transform.position, new Vector3(base.transform.position.x, -1000f, base.transform.position.z));
		}
	}
}
