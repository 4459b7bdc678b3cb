/*
 * Stores altitude, azimuth, distance and size; its helper searches this transform and then each
 * parent, returning the first T component found or null.
 */
using UnityEngine;

public class TOD_Billboard : MonoBehaviour
{
	public float Altitude;
	public float Azimuth;

	public float Distance = 1f;
	public float Size = 1f;

	private T GetComponentInParents<T>() where T : Component
	{
		Transform root = transform;
		T comp = root.GetComponent<T>();

		while ((comp == null) && (root.parent != null))
		{
			root = root.parent;
			comp = root.GetComponent<T>();
		}

		return comp;
	}
}
