/*
 * On start, has the assigned audio settings object set up its values.
 */
using UnityEngine;

public class StartMenuConfigs : MonoBehaviour
{
	public AudioSettings audioSettings;

	private void Start()
	{
		audioSettings.SetupValues();
	}
}
