/*
 * Subclasses supply MainMovement, which runs once every frame from Update.
 */
using UnityEngine;

public abstract class HeadMovement : MonoBehaviour
{
	protected abstract void MainMovement();

	protected void Update()
	{
		MainMovement();
	}
}
