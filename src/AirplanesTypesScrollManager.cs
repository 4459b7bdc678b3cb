/*
 * Deactivates the aircraft type bar; nothing here shows it again.
 */
using UnityEngine;

public class AirplanesTypesScrollManager : MonoBehaviour
{
	public GameObject airplanesTypeBar;

	public void HideAirplanesTypeBar()
	{
		airplanesTypeBar.SetActive(false);
	}
}
