/*
 * Stores waypoint sets for AI airplanes and offers an editor context-menu action that generates
 * five random waypoints. Start and Update are empty, so nothing runs until ConvertWP is invoked.
 */
using UnityEngine;

public class ControlWaypoints : MonoBehaviour {
    public AirplanePathIA[] avioes;
    public AirplaneWaypoints[] managerWP;

    /// <summary>
    /// Entry i bounds both x and z of waypoint i. Integer Random.Range excludes the maximum, so wp4
    /// lands between -30000 and 44999 on each axis.
    /// </summary>
    static readonly int[] minRange = { 0, -5000, -10000, -20000, -30000 };
    static readonly int[] maxRange = { 1000, 6000, 12000, 25000, 45000 };

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    [ContextMenu("ConvertWP")]
    public void ConvertWP()
    {
        int managerIndex = 0;
        Transform[] waypoints = new Transform[5];
        for (int i = 0; i < waypoints.Length; i++)
        {
            GameObject wp = new GameObject("wp" + i);
            float x = Random.Range(minRange[i], maxRange[i]);
            float z = Random.Range(minRange[i], maxRange[i]);
            wp.transform.position = new Vector3(x, 700f, z);
            waypoints[i] = wp.transform;
        }
        managerWP[managerIndex].waypoints = waypoints;
    }

    [System.Serializable]
    public class AirplaneWaypoints
    {
        public Transform[] waypoints;
        public int index;
        public int currentAirplaneUsing;
    }
}
