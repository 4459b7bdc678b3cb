using UnityEngine;

/// <summary>
/// One entry of the route being edited: the fix it goes through, the fix's object on the GPS map
/// (whose place among its siblings names it in the route string) and the city the fix is in.
/// </summary>
public class RoutePartInfo : MonoBehaviour
{
	public GPSFixInfo fixInfo;
	public GameObject fixGameObject;
	public string city;
}
