/*
 * Keeps a HUD marker for one airport. setName binds the marker to the airport's transform and
 * label, and Update then rewrites the label at intervals with the rounded-down kilometre distance
 * from the aircraft. setIsDestination replaces the plain label with a spawned mission marker,
 * which also gets the distance text. setPointerArrow forwards arrow state to that marker, so it
 * needs setIsDestination to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Shows an airport marker on the HUD together with its distance from the aircraft.
/// </summary>
public class HUDAirport : MonoBehaviour {
    /// <summary>
    /// The name of the airport.
    /// </summary>
    public string _name;
    private Transform _airport;
    public UIBitmapFont bitmapFont;
    public Image imagem;
    public bool isDestination;
    private HUDMissionMarker missionMarker;

    private int ctdRest = 1;
    private int ctdUpdateDistance;
    private string airportNameOnHud;

    private void Start()
    {
        imagem.color = Color.green;
        // The refresh interval in frames is 100 to 299, because the integer overload of
        // Random.Range excludes the upper bound.
        ctdRest = UnityEngine.Random.Range(100, 300);
        // Starting three below the interval makes the first refresh come on the third Update. For
        // example, ctdRest 150 starts the count at 147, and 150 % 150 == 0 after three increments.
        ctdUpdateDistance = ctdRest - 3;
    }
    /// <summary>
    /// Set a Name for the Airport Marker.
    /// </summary>
    public void setName(string newName, Transform airport)
    {
        _name = newName;
        _airport = airport;
        bitmapFont.text = _name;
        name = "Airport Marker " + _name.Substring(0, Mathf.Min(10, _name.Length));
    }

    /// <summary>
    /// Refreshes the distance shown on the airport marker.
    /// </summary>
    public void Update()
    {
        if (_airport == null)
        {
            return;
        }
        ctdUpdateDistance++;
        if (ctdUpdateDistance % ctdRest == 0)
        {
            // The cast applies before the division, so the distance is truncated and then
            // integer-divided by 1000. For example, 12345.6 becomes 12345 and then 12 km.
            int distance = (int)Vector3.Distance(TGAircraft.aircraftTransform.position, _airport.position) / 1000;
            string distText = _name + Environment.NewLine + "[" + distance + " km]";
            bitmapFont.text = distText;
            if (isDestination)
            {
                // Until setIsDestination has created the mission marker, a destination refresh
                // stops after writing the plain label.
                if (missionMarker == null)
                {
                    return;
                }
                missionMarker.bitmapFont.text = "- Mission Objective -" + Environment.NewLine + distText;
            }
        }
    }

    public void setIsDestination()
    {
        isDestination = true;
        var mm = Instantiate((GameObject)Resources.Load("Hud/MissionMarker"));
        mm.transform.SetParent(transform, false);
        var rt = mm.GetComponent<RectTransform>();
        rt.anchoredPosition = Vector2.zero;
        rt.localScale = new Vector3(1, 1, 1);
        missionMarker = mm.GetComponent<HUDMissionMarker>();
        missionMarker.bitmapFont.text = "- Mission Objective -" + Environment.NewLine + bitmapFont.text;
        bitmapFont.gameObject.SetActive(false);
        imagem.enabled = false;
    }

    public void setPointerArrow(bool isBehindAirplane, bool left)
    {
        missionMarker.setArrowMarker(isBehindAirplane, left);
    }
}
