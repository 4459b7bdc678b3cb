using UnityEngine;

// One entry of the route being edited: the fix, the fix's object on the GPS map (whose place
// among its siblings names it in the route string) and the city the fix is in. A fix of the map
// carries one too, with the fix's infos.
public class RoutePartInfo : MonoBehaviour
{
	public GPSFixInfo fixInfo;
	public GameObject fixGameObject;
	public string city;
}
