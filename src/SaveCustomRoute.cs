/*
 * Builds, saves and deletes player-made flight routes. A route is made from the RoutePartInfo
 * children of a UI container. In editing state, a click validates the parts, turns them into a
 * FlightMission and either inserts it or offers to overwrite the selected custom mission. Every
 * save or delete then rewrites the custom-missions file from the manager's full list. Most members
 * need Initialize to have found the scene managers first, and the static IsDirty flag is shared by
 * every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;

public class SaveCustomRoute : MonoBehaviour
{
    /// <summary>
    /// Selects which branch SaveCustomRouteClick takes; this class only reads the state and never
    /// sets it.
    /// </summary>
    public enum States
    {
        Preview,
        Editing
    }

    private FlightMissionManager manager;

    private GPSMissionsManager missionsManager;

    private RectTransform routePartsParent;

    private MessageBox messageBox;

    [HideInInspector]
    public States state;

    public TextMeshProUGUI buttonText;

    private FlightMissionScrollManager scrollManager;

    /// <summary>
    /// Static, so every instance and any other class read and write the same flag. Each save and
    /// each switch into edit mode here clears it.
    /// </summary>
    private static bool isDirty = false;

    public static bool IsDirty { get => isDirty; set { isDirty = value; } }

    /// <summary>
    /// Set only when Initialize finds its managers, so a failed attempt is retried on the next
    /// call.
    /// </summary>
    private bool initialized;

    private void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        if (!initialized)
        {
            // Without a ButtonBackScript in the scene nothing is wired up, and the later methods
            // would find null managers.
            if (FindObjectOfType<ButtonBackScript>() == null)
            {
                return;
            }

            manager = FindObjectOfType<ButtonBackScript>().flightMissionManager;
            scrollManager = FindObjectOfType<ButtonBackScript>().flightMissionScrollManager;
            missionsManager = FindObjectOfType<GPSMissionsManager>();
            routePartsParent = missionsManager.routesContent;
            messageBox = missionsManager.messageBox;
            initialized = true;
            // Registers this instance with the message box.
            messageBox.saveButton = this;
        }
    }

    /// <summary>
    /// Checks in a fixed order and shows only the message for the first rule broken. The rules are:
    /// at least two parts, a first part that is an airport or heliport, a last part that is an
    /// airport or heliport, and different first and last names.
    /// </summary>
    public bool ValidateCurrentMission()
    {
        if (routePartsParent.childCount < 2)
        {
            messageBox.ShowMessage(MessageBox.MessageType.TwoAirports);
            return false;
        }

        var firstPart = routePartsParent.GetChild(0).GetComponent<RoutePartInfo>();
        if (firstPart.fixInfo.type != FixTypes.AirportHard &&
            firstPart.fixInfo.type != FixTypes.AirportNonHard &&
            firstPart.fixInfo.type != FixTypes.Heliport
        )
        {
            messageBox.ShowMessage(MessageBox.MessageType.FirstAirport);
            return false;
        }

        var lastPart = routePartsParent.GetChild(routePartsParent.childCount - 1).GetComponent<RoutePartInfo>();
        if (lastPart.fixInfo.type != FixTypes.AirportHard &&
            lastPart.fixInfo.type != FixTypes.AirportNonHard &&
            lastPart.fixInfo.type != FixTypes.Heliport
        )
        {
            messageBox.ShowMessage(MessageBox.MessageType.LastAirport);
            return false;
        }

        // Compares descriptiveName, so two parts with the same name count as the same airport even
        // if other fields differ.
        if (firstPart.fixInfo.descriptiveName == lastPart.fixInfo.descriptiveName)
        {
            messageBox.ShowMessage(MessageBox.MessageType.DifferentAirport);
            return false;
        }

        return true;
    }

    /// <summary>
    /// In preview state this only clears IsDirty and asks the missions manager to enter edit mode.
    /// In editing state it saves only after validation passes.
    /// </summary>
    public void SaveCustomRouteClick()
    {

        if (state == States.Editing)
        {
            if (ValidateCurrentMission())
            {
                // se é uma missão que já existe "salvar" ou "salvar como nova rota"
                if (missionsManager.selectedMission != null && missionsManager.selectedMission.MISSION_TYPE == FlightMission.MissionTypes.Custom)
                {
                    messageBox.ShowMessage(MessageBox.MessageType.SaveNewOrOverwrite);
                }
                else
                {
                    SaveCurrentAsNewMission();
                }
            }
        }
        else
        {
            // Cleared before edit mode starts, so IsDirty only reports changes made during this
            // editing session.
            IsDirty = false;
            missionsManager.SetEditMode(true);
        }
    }

    /// <summary>
    /// Inserted at index 0 so the new route is first in the manager's list. The file is then
    /// written from that list.
    /// </summary>
    public void SaveCurrentAsNewMission()
    {
        FlightMission item = AddCustomMissionAsNewMission();
        manager.missions.Insert(0, item);
        WriteCustomMissionsToFile();
        messageBox.ShowRouteSavedMessage("ROUTE " + item.FLIGHT_NUMBER);
        IsDirty = false;
    }

    /// <summary>
    /// Builds a fresh mission from the current parts and puts it in the selected mission's slot,
    /// keeping that slot's position and flight number.
    /// </summary>
    public void OverwriteCustomMission()
    {
        FlightMission item = AddCustomMissionAsNewMission();
        // This replaces the new flight number that the builder just generated and saved to
        // PlayerPrefs.
        item.FLIGHT_NUMBER = manager.missions[manager.missions.IndexOf(missionsManager.selectedMission)].FLIGHT_NUMBER;
        // Written again so the saved selection points at the kept flight number, not the discarded
        // new one.
        PlayerPrefs.SetString("SELECTED_MISSION_FLIGHT_NUMBER", item.FLIGHT_NUMBER);
        PlayerPrefs.Save();
        // The replacement also takes the builder's new MISSION_INDEX, which is one above the
        // highest index in the list.
        manager.missions[manager.missions.IndexOf(missionsManager.selectedMission)] = item;
        WriteCustomMissionsToFile();

        messageBox.ShowRouteSavedMessage("ROUTE " + item.FLIGHT_NUMBER);
        IsDirty = false;
    }

    /// <summary>
    /// Scans all missions of every type for the highest MISSION_INDEX and FLIGHT_NUMBER and uses
    /// each plus one. Example: flight numbers "12", "40" and "7" give "41". It then fills in the
    /// endpoints, the runway thresholds, both distances and the route string from the UI parts.
    /// </summary>
    public FlightMission AddCustomMissionAsNewMission()
    {
        FlightMission item = new FlightMission();

        // With an empty list both stay at int.MinValue and become int.MinValue + 1 after the
        // increment.
        int maxIndex = int.MinValue;
        int maxFlightNumber = int.MinValue;

        for (int i = 0; i < manager.missions.Count; i++)
        {
            if (manager.missions[i].MISSION_INDEX > maxIndex)
            {
                maxIndex = manager.missions[i].MISSION_INDEX;
            }
            // Every FLIGHT_NUMBER in the list must be an integer string, or int.Parse throws.
            int currentFlightNumber = int.Parse(manager.missions[i].FLIGHT_NUMBER);

            if (currentFlightNumber > maxFlightNumber)
            {
                maxFlightNumber = currentFlightNumber;
            }
        }

        maxIndex += 1;
        maxFlightNumber += 1;

        item.MISSION_INDEX = maxIndex;

        if (missionsManager.helicopterSelected)
        {
            item.BUNDLE = "customplayermissionhelicopter";
        }
        else
        {
            item.BUNDLE = "customplayermission";
        }

        item.FLIGHT_NUMBER = maxFlightNumber.ToString();

        // These side effects happen before the part-count check below, so they still apply when
        // the method returns null.
        scrollManager.useLastSelectedMissionToggle = true;

        PlayerPrefs.SetString("SELECTED_MISSION_FLIGHT_NUMBER", item.FLIGHT_NUMBER);
        PlayerPrefs.Save();

        var routeParts = new List<RoutePartInfo>();
        for (int i = 0; i < routePartsParent.childCount; i++)
        {
            routeParts.Add(routePartsParent.GetChild(i).GetComponent<RoutePartInfo>());
        }

        // With fewer than two parts there is no departure and arrival pair, so no mission is
        // built.
        if (routeParts.Count < 2)
        {
            return null;
        }

        item.CITY = routeParts[0].city;
        item.FROM_NAME = routeParts[0].fixInfo.descriptiveName;
        item.FROM_ICAO = routeParts[0].fixInfo.name;
        // Take-off uses the first part and the second one, which sets the direction of departure.
        item.FROM_RUNWAY_NUMBER = GetThresholdToTakeOff(routeParts[0].fixInfo.latitude, routeParts[0].fixInfo.longitude, routeParts[1].fixInfo.latitude, routeParts[1].fixInfo.longitude, routeParts[0].fixInfo.name.Trim());
        // Example: ICAO "ABCD" with runway "09L" gives "Runway_ABCD_09L_Threshold". A helicopter
        // route gives "Runway_ABCD_Helipad_Threshold".
        item.FROM_RUNWAY_OBJECT = "Runway_" + routeParts[0].fixInfo.name.Trim() + "_" + item.FROM_RUNWAY_NUMBER + "_Threshold";

        item.TO_NAME = routeParts[routeParts.Count - 1].fixInfo.descriptiveName;
        item.TO_ICAO = routeParts[routeParts.Count - 1].fixInfo.name;
        // Landing uses the last part and the one before it, so the approach direction comes from
        // the final leg.
        item.TO_RUNWAY_NUMBER = GetThresholdToLand(routeParts[routeParts.Count - 1].fixInfo.latitude, routeParts[routeParts.Count - 1].fixInfo.longitude, routeParts[routeParts.Count - 2].fixInfo.latitude, routeParts[routeParts.Count - 2].fixInfo.longitude, routeParts[routeParts.Count - 1].fixInfo.name.Trim());
        item.TO_RUNWAY_OBJECT = "Runway_" + routeParts[routeParts.Count - 1].fixInfo.name.Trim() + "_" + item.TO_RUNWAY_NUMBER + "_Threshold";

        // Each part adds "city|marker#". The first part's marker is -1, the last part's is -2, and
        // a middle part's marker is its fix object's sibling index.
        string routeString = string.Empty;

        float realDistance = 0;
        float calculatedDistance = 0;

        for (int i = 0; i < routeParts.Count; i++)
        {
            if (i > 0)
            {
                // The continue also skips the route-string append below. A part at the same
                // coordinates as the previous one is dropped from the string and from both
                // distances.
                if (routeParts[i].fixInfo.latitude == routeParts[i - 1].fixInfo.latitude && routeParts[i].fixInfo.longitude == routeParts[i - 1].fixInfo.longitude)
                {
                    continue;
                }

                // The real distance is the straight sum over all legs, whether or not they cross
                // between cities.
                realDistance += TGGameManager.DistanceTo(routeParts[i].fixInfo.latitude, routeParts[i].fixInfo.longitude, routeParts[i - 1].fixInfo.latitude, routeParts[i - 1].fixInfo.longitude, 'K');

                // For a leg between cities, the game distance counts only the stretch inside each
                // city's box. That is previous fix to exit point plus current fix to entry point,
                // so the gap between the boxes is not counted.
                if (routeParts[i - 1].city != routeParts[i].city)
                {
                    Vector3 horizontal1 = Vector3.zero;

                    // Points are (longitude, 0, latitude) and the box edges use left/right degrees
                    // as x and top/bottom as z. The && stops at the first edge that crosses, so
                    // horizontal1 holds that edge's output, or the last edge's output if none
                    // cross.
                    if (!TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude), new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].topDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].bottomDegrees),
                                            out horizontal1, 0.1f) &&
                        !TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude), new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].topDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].topDegrees),
                                            out horizontal1, 0.1f) &&
                        !TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude), new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].bottomDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].topDegrees),
                                            out horizontal1, 0.1f) &&
                        !TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude), new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].bottomDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i - 1].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i - 1].city].bottomDegrees),
                                            out horizontal1, 0.1f))
                    {
                        Debug.LogError("Não cruzou");
                    }

                    Vector3 vertical2 = Vector3.zero;

                    // Same test from the current fix back toward the previous one, against the
                    // current city's box edges, giving the entry point in vertical2.
                    if (!TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude), new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].topDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].bottomDegrees),
                                            out vertical2, 0.1f)
                            &&
                        !TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude), new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].bottomDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].bottomDegrees),
                                            out vertical2, 0.1f) &&
                        !TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude), new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].topDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].leftDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].topDegrees),
                                            out vertical2, 0.1f) &&
                        !TGMath.CheckSegmentsCrossnew(new Vector3(routeParts[i].fixInfo.longitude, 0f, routeParts[i].fixInfo.latitude), new Vector3(routeParts[i - 1].fixInfo.longitude, 0f, routeParts[i - 1].fixInfo.latitude),
                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].bottomDegrees),
                                            new Vector3(TGGameManager.cityPositions[routeParts[i].city].rightDegrees, 0f, TGGameManager.cityPositions[routeParts[i].city].topDegrees),
                                            out vertical2, 0.1f))
                    {
                        Debug.LogError("Não cruzou");
                    }

                    // Both points must be non-zero for the leg to add anything. Example: exit P
                    // from city X and entry Q into city Y add |prev–P| + |cur–Q|.
                    if (horizontal1 != Vector3.zero && vertical2 != Vector3.zero)
                    {
                        calculatedDistance += TGGameManager.DistanceTo(routeParts[i - 1].fixInfo.latitude, routeParts[i - 1].fixInfo.longitude, horizontal1.z, horizontal1.x, 'K');
                        calculatedDistance += TGGameManager.DistanceTo(routeParts[i].fixInfo.latitude, routeParts[i].fixInfo.longitude, vertical2.z, vertical2.x, 'K');
                    }
                }
                else
                {
                    // Inside one city the whole leg counts, the same as in the real distance.
                    calculatedDistance += TGGameManager.DistanceTo(routeParts[i].fixInfo.latitude, routeParts[i].fixInfo.longitude, routeParts[i - 1].fixInfo.latitude, routeParts[i - 1].fixInfo.longitude, 'K');
                }
            }

            if (i == 0)
            {
                routeString += routeParts[i].city + "|-1#";
            }
            else if (i == routeParts.Count - 1)
            {
                routeString += routeParts[i].city + "|-2#";
            }
            else
            {
                // The sibling index is taken from the fix object's RectTransform, not from the
                // part's position in the route.
                routeString += routeParts[i].city + "|" + routeParts[i].fixGameObject.GetComponent<RectTransform>().GetSiblingIndex() + "#";
            }
        }

        // Both totals are stored as float strings.
        item.REAL_DISTANCE = realDistance.ToString();
        item.GAME_DISTANCE = calculatedDistance.ToString();

        // Each custom route gets the same fixed hour.
        item.FLIGHT_HOUR = "10:00";
        item.routestring = routeString;
        item.MISSION_TYPE = FlightMission.MissionTypes.Custom;
        return item;
    }

    /// <summary>
    /// Returns "Helipad" for helicopters and "Any" for an unknown ICAO. Otherwise it picks the
    /// runway whose heading, measured clockwise, is closest after the bearing from the airport
    /// toward the next point.
    /// </summary>
    public string GetThresholdToTakeOff(float airportLatitude, float airportLongitude, float nextPointLatitude, float nextPointLongitude, string icao)
    {
        if (missionsManager.helicopterSelected)
        {
            return "Helipad";
        }

        if (!missionsManager.airportInfos.ContainsKey(icao))
        {
            Debug.LogError("Erro " + icao + " não encontrado.");
            return "Any";
        }

        // Kept at zero, so adding it below leaves the bearing unchanged.
        float magneticDeclination = 0;

        // passar a bisssetriz interna do nextPoint += magneticDeclination
        float angle = Mathf.Atan2(nextPointLatitude - airportLatitude, nextPointLongitude - airportLongitude) * -Mathf.Rad2Deg;
        // This turns a math angle into a compass bearing on a flat lat/lon plane. North gives -90
        // + 90 = 0, east gives 0 + 90 = 90, and west gives -180 + 90 = -90, which the next step
        // wraps to 270.
        float bisectorAngle = 90 + angle;

        if (bisectorAngle < 0)
        {
            bisectorAngle += 360;
        }

        bisectorAngle += magneticDeclination;

        // Starts above any real difference, so the first runway always becomes the current best.
        float deltaAngle = float.MaxValue;

        GPSAirportInfo airportInfo = missionsManager.airportInfos[icao];
        GPSRunwayInfo bestMatchRunway = null;

        for (int i = 0; i < airportInfo.runways.Count; i++)
        {
            // A runway's number times ten is its heading. DeltaAngle gives a signed difference,
            // and wrapping negatives puts it in [0, 360). Example: bearing 80 with runways 9 and
            // 27 gives 10 and 190, so runway 9 wins.
            float runwayBisector = Mathf.DeltaAngle(bisectorAngle, airportInfo.runways[i].Number * 10);

            if (runwayBisector < 0)
            {
                runwayBisector += 360;
            }

            // With <=, a later runway with an equal difference is still considered.
            if (runwayBisector <= deltaAngle)
            {
                if (bestMatchRunway != null)
                {
                    // Runways with the same Number tie on heading, so the one whose threshold is
                    // closer to the next point wins.
                    if (bestMatchRunway.Number == airportInfo.runways[i].Number)
                    {
                        float distance1 = TGGameManager.DistanceTo(bestMatchRunway.Latitude, bestMatchRunway.Longitude, nextPointLatitude, nextPointLongitude, 'K');
                        float distance2 = TGGameManager.DistanceTo(airportInfo.runways[i].Latitude, airportInfo.runways[i].Longitude, nextPointLatitude, nextPointLongitude, 'K');
                        if (distance2 < distance1)
                        {
                            bestMatchRunway = airportInfo.runways[i];
                        }
                    }
                    else
                    {
                        bestMatchRunway = airportInfo.runways[i];
                    }
                }
                else
                {
                    bestMatchRunway = airportInfo.runways[i];
                }

                deltaAngle = runwayBisector;
            }
        }

        // FullNumber includes any side letter, so parallel runways stay distinct.
        return bestMatchRunway.FullNumber; // 15L/33R
    }

    /// <summary>
    /// Swaps the points so the bearing runs from the previous point toward the airport, which is
    /// the approach heading. The tie-break then prefers the threshold nearest the airport's own
    /// coordinates.
    /// </summary>
    public string GetThresholdToLand(float airportLatitude, float airportLongitude, float prevPointLatitude, float prevPointLongitude, string icao)
    {
        return GetThresholdToTakeOff(prevPointLatitude, prevPointLongitude, airportLatitude, airportLongitude, icao);
    }

    /// <summary>
    /// Rewrites the whole file from the in-memory list on each call. Every custom mission becomes a
    /// block of key=value lines ending with a blank line.
    /// </summary>
    public void WriteCustomMissionsToFile()
    {
        StreamWriter streamWriter = new StreamWriter(manager.customMissionFileName);
        for (int i = 0; i < manager.missions.Count; i++)
        {
            // Only custom missions are written; other types in the list are left out of this file.
            if (manager.missions[i].MISSION_TYPE == FlightMission.MissionTypes.Custom)
            {
                streamWriter.WriteLine("--- MISSION ---");
                streamWriter.WriteLine("INDEX=" + manager.missions[i].MISSION_INDEX);
                streamWriter.WriteLine("BUNDLE=" + manager.missions[i].BUNDLE.Trim());
                streamWriter.WriteLine("FLIGHT_NUMBER=" + manager.missions[i].FLIGHT_NUMBER.Trim());
                streamWriter.WriteLine("CITY=" + manager.missions[i].CITY.Trim());
                streamWriter.WriteLine("FROM_NAME=" + manager.missions[i].FROM_NAME.Trim());
                streamWriter.WriteLine("FROM_ICAO=" + manager.missions[i].FROM_ICAO.Trim());
                streamWriter.WriteLine("FROM_RUNWAY_NUMBER=" + manager.missions[i].FROM_RUNWAY_NUMBER.Trim());
                streamWriter.WriteLine("FROM_RUNWAY_OBJECT=" + manager.missions[i].FROM_RUNWAY_OBJECT.Trim());
                streamWriter.WriteLine("TO_NAME=" + manager.missions[i].TO_NAME.Trim());
                streamWriter.WriteLine("TO_ICAO=" + manager.missions[i].TO_ICAO.Trim());
                streamWriter.WriteLine("TO_RUNWAY_NUMBER=" + manager.missions[i].TO_RUNWAY_NUMBER.Trim());
                streamWriter.WriteLine("TO_RUNWAY_OBJECT=" + manager.missions[i].TO_RUNWAY_OBJECT.Trim());

                // A route string may already start with its key, and this check stops the prefix
                // from being written twice.
                if (manager.missions[i].routestring.StartsWith("MISSION_ROUTE="))
                {
                    streamWriter.WriteLine(manager.missions[i].routestring.Trim());
                }
                else
                {
                    streamWriter.WriteLine("MISSION_ROUTE=" + manager.missions[i].routestring.Trim());
                }

                streamWriter.WriteLine("REAL_DISTANCE=" + manager.missions[i].REAL_DISTANCE.Trim());
                // The game distance is written under the CALCULATED_DISTANCE key.
                streamWriter.WriteLine("CALCULATED_DISTANCE=" + manager.missions[i].GAME_DISTANCE.Trim());
                streamWriter.WriteLine("FLIGHT_HOUR=" + manager.missions[i].FLIGHT_HOUR.Trim());
                streamWriter.WriteLine(string.Empty);
            }
        }

        streamWriter.Flush();
        streamWriter.Close();
    }

    /// <summary>
    /// Initializes first, because this can be called before Start has run.
    /// </summary>
    public void AskDeleteMission()
    {
        if (!initialized)
        {
            Initialize();
        }

        messageBox.ShowMessage(MessageBox.MessageType.ConfirmDelete);
    }

    /// <summary>
    /// Removes the selected mission from the list and rewrites the file; with nothing selected, the
    /// file is left as it is.
    /// </summary>
    public void DeleteMission()
    {
        if (missionsManager.selectedMission != null)
        {
            manager.missions.Remove(missionsManager.selectedMission);
            WriteCustomMissionsToFile();
        }

        // Shown whether or not a mission was actually removed.
        messageBox.ShowMessage(MessageBox.MessageType.MissionDeleted);
    }
}
