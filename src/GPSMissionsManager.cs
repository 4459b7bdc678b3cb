using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The GPS missions screen: the route being edited (one RoutePartInfo per child of routesContent),
// the mission picked in the list, the aircraft kind and the runways of the airports.
public class GPSMissionsManager : MonoBehaviour
{
	public RectTransform routesContent;

	public MessageBox messageBox;

	[HideInInspector]
	public FlightMission selectedMission;

	[HideInInspector]
	public bool helicopterSelected;

	// Runways by airport ICAO code.
	public Dictionary<string, GPSAirportInfo> airportInfos = new Dictionary<string, GPSAirportInfo>();

	// Resources/Airports: one runway end a line as ICAO;number;full number;latitude;longitude
	// (degrees with a '.' decimal point).
	private void Awake()
	{
		TextAsset airportsFile = Resources.Load<TextAsset>("Airports");
		foreach (string line in airportsFile.text.Split('\n'))
		{
			string[] fields = line.Trim().Split(';');
			if (fields.Length < 5)
			{
				continue;
			}

			GPSRunwayInfo runway = new GPSRunwayInfo();
			runway.Number = int.Parse(fields[1]);
			runway.FullNumber = fields[2];
			runway.Latitude = float.Parse(fields[3], CultureInfo.InvariantCulture);
			runway.Longitude = float.Parse(fields[4], CultureInfo.InvariantCulture);

			if (!airportInfos.ContainsKey(fields[0]))
			{
				airportInfos[fields[0]] = new GPSAirportInfo();
			}
			airportInfos[fields[0]].runways.Add(runway);
		}
	}

	// A fix pressed on the map joins the route as its last part. An airport lies in the middle of
	// its runway ends.
	public void AddFixToRoute(RoutePartInfo fix)
	{
		GPSAirportInfo airport;
		if (airportInfos.TryGetValue(fix.fixInfo.name, out airport))
		{
			fix.fixInfo.latitude = airport.runways.Average(r => r.Latitude);
			fix.fixInfo.longitude = airport.runways.Average(r => r.Longitude);
		}

		GameObject partObject = new GameObject(fix.name, typeof(RectTransform));
		partObject.transform.SetParent(routesContent, false);
		RoutePartInfo part = partObject.AddComponent<RoutePartInfo>();
		part.fixInfo = fix.fixInfo;
		part.fixGameObject = fix.gameObject;
		part.city = fix.city;
	}

	// Switches the route's save button (the SaveCustomRoute registered with the message box)
	// between editing the route and previewing it.
	public void SetEditMode(bool edit)
	{
		SaveCustomRoute saveButton = messageBox.saveButton;
		if (edit)
		{
			saveButton.state = SaveCustomRoute.States.Editing;
			saveButton.buttonText.text = "SAVE";
		}
		else
		{
			saveButton.state = SaveCustomRoute.States.Preview;
			saveButton.buttonText.text = "EDIT";
		}
	}
}
