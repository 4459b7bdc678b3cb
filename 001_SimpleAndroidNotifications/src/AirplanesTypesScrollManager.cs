using UnityEngine;

/// <summary>
/// The bar of aircraft types in the menu.
/// </summary>
public class AirplanesTypesScrollManager : MonoBehaviour
{
	public GameObject airplanesTypeBar;

	public void HideAirplanesTypeBar()
	{
		airplanesTypeBar.SetActive(false);
	}
}
