/*
 * Each frame moves the target toward its next path point at speed units per second, facing that
 * point.
 */
using System.Collections.Generic;
using UnityEngine;

// Flight-school target: a flying one loops its path, a ground one has none.
public class FSWayPointFollow : MonoBehaviour
{
	public List<Transform> path = new List<Transform>();
	public float speed = 40f;

	[HideInInspector]
	public bool IsDestroyed;

	private int nextPoint;

	void Update()
	{
		if (IsDestroyed)
		{
			// Disabling the component makes this hiding run once.
			MeshRenderer[] meshes = GetComponentsInChildren<MeshRenderer>();
			for (int i = 0; i < meshes.Length; i++)
			{
				meshes[i].enabled = false;
			}
			enabled = false;
			return;
		}

		if (path.Count == 0)
		{
			return;
		}

		Vector3 point = path[nextPoint].position;
		transform.LookAt(point);
		transform.position = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);
		if (transform.position == point)
		{
			// After the last point the index wraps to 0: with three points the order is 0, 1, 2,
			// 0.
			nextPoint = (nextPoint + 1) % path.Count;
		}
	}
}
