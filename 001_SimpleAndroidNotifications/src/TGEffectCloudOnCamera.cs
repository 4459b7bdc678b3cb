using UnityEngine;

/// <summary>
/// Cloud overlay shown in front of the game camera while the aircraft is inside a cloud. It gives
/// itself to every TGCloud of the scene when it wakes.
/// </summary>
public class TGEffectCloudOnCamera : MonoBehaviour
{
	void Awake()
	{
		TGCloud[] clouds = FindObjectsOfType<TGCloud>();
		for (int i = 0; i < clouds.Length; i++)
		{
			clouds[i].effectOnCamera = this;
		}
	}
}
