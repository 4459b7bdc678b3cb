using UnityEngine;

// Overlay shown in front of the game camera while the aircraft is inside a cloud.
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
