using UnityEngine;

/// <summary>
/// Base of the scripts that move a camera head: each frame runs MainMovement.
/// </summary>
public abstract class HeadMovement : MonoBehaviour
{
	protected abstract void MainMovement();

	protected void Update()
	{
		MainMovement();
	}
}
