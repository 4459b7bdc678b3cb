/*
 * Builds waypoint data for a rectangular area when inspector toggles are set. Update splits the
 * area from P0 to P1 into square cells of distance units. It samples points every internalDistance
 * units inside each cell and keeps those that MatrixFileCreator.VerifyWater accepts, grouped under
 * a row_column key. The dictionary and a MapInfo record of the grid geometry are then saved
 * through SaveFile into a folder named by prefix. Other toggles clear the grid's children, reload
 * the dictionary to place a test cube, or resave only the MapInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Marked Serializable so that BinaryFormatter can write it inside the saved dictionary.
/// </summary>
[Serializable]
public class WayInfo {
    public float x;
    public float y;
    public float z;

    public WayInfo(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

public class WaypointCreatorForMatrix : MonoBehaviour {
    // The holder of the matrix
    public Transform P0; // Top left corner   
    public Transform P1; // Bottom right corner

    public int distance = 100; // Size of each grid cell
    public int internalDistance = 10; // Creates all dots in the specified interval

    public string prefix = string.Empty;

    public bool castRaycast = true;

    public Transform grid; // Holder of the grid

    private Dictionary<string, List<WayInfo>> dic =
        new Dictionary<string, List<WayInfo>>();

    /// <summary>
    /// Setting this runs one generation pass on the next Update, which resets it to false.
    /// </summary>
    public bool executar = false;

    public bool destroyObjs;

    public bool testLoad;

    public bool saveMapInfos;

    public MatrixFileCreator matrixFileCreator;

    private void Start() { }


    private void Update() {
        if (executar) {
            executar = false;
            // Clearing first stops Add from throwing on keys left over from an earlier pass.
            dic.Clear();

            float distanceX = P0.position.x - P1.position.x;
            float distanceZ = P0.position.z - P1.position.z;

            // The loops run while the index is below this value, so fractional counts round up: a
            // 250-unit span with distance 100 gives 2.5, and so three cells.
            float sizeX = Mathf.Abs(distanceX / distance);
            float sizeZ = Mathf.Abs(distanceZ / distance);

            List<Vector3> initialPositions = new List<Vector3>();
            List<int> linhas = new List<int>();
            List<int> colunas = new List<int>();

            for (int x = 0; x < sizeX; x++) {
                for (int z = 0; z < sizeZ; z++) {
                    // The grid grows toward +x and -z from P0, and y comes from this object rather
                    // than from either corner.
                    initialPositions.Add(new Vector3(x * (distance) + P0.position.x, this.transform.position.y,
                        P0.position.z - z * (distance)));
                    linhas.Add(z);
                    colunas.Add(x);
                }
            }


            // This is integer division: 100 and 10 give 10 samples per side, while 100 and 30 give
            // 3, at offsets 0, 30 and 60.
            sizeX = Mathf.Abs((distance / internalDistance));
            sizeZ = Mathf.Abs((distance / internalDistance));
            for (int index = 0; index < initialPositions.Count; index++) {
                List<WayInfo> lst = new List<WayInfo>();

                Vector3 point = new Vector3();

                for (int x = 0; x < sizeX; x++) {
                    for (int z = 0; z < sizeZ; z++) {
                        point = new Vector3(x * (internalDistance) + initialPositions[index].x,
                            this.transform.position.y,
                            initialPositions[index].z - z * (internalDistance));

                        // The stored y is MatrixFileCreator.positionY, not the sampled height.
                        if (matrixFileCreator.VerifyWater(point)) {
                            lst.Add(new WayInfo(point.x, MatrixFileCreator.positionY, point.z));
                        }
                    }
                }

                // Empty cells get no key. Keys are "row_column", so z 1 and x 2 give "1_2".
                if (lst.Count > 0)
                    this.dic.Add(linhas[index] + "_" + colunas[index], lst);
            }

            SaveFile save = new SaveFile();
            // Saved as Resources/prefix/prefix.bytes, which is the path testLoad reads back.
            save.SaveDic(dic, prefix + ".bytes", prefix);

            SaveFile save2 = new SaveFile();

            MapInfo mapInfo = new MapInfo(prefix, distance, internalDistance,
                new float[] {P0.position.x, P0.position.y, P0.position.z},
                new float[] {P1.position.x, P1.position.y, P1.position.z});

            // Must follow SaveDic, which creates the prefix folder.
            save2.SaveMapInfo(mapInfo, prefix + "_info.bytes", prefix);
        }

        if (destroyObjs) {
            destroyObjs = false;

            // DestroyImmediate removes the child at once, so index 0 is always the next remaining
            // child.
            while (grid.childCount > 0) {
                DestroyImmediate(grid.GetChild(0).gameObject);
            }
        }

        if (testLoad) {
            testLoad = false;
            SaveFile save = new SaveFile();
            Dictionary<string, List<WayInfo>> lst = save.LoadDic(prefix + "/" + prefix);

            var gmo = GameObject.CreatePrimitive(PrimitiveType.Cube);
            var cube = gmo.transform;

            // Needs a 0_0 key, which exists only if the P0 corner cell kept at least one point.
            Vector3 position = new Vector3(lst["0_0"][0].x, lst["0_0"][0].y, lst["0_0"][0].z);

            cube.position = position;
        }

        if (saveMapInfos) {
            saveMapInfos = false;

            SaveFile save2 = new SaveFile();

            MapInfo mapInfo = new MapInfo(prefix, distance, internalDistance,
                new float[] {P0.position.x, P0.position.y, P0.position.z},
                new float[] {P1.position.x, P1.position.y, P1.position.z});

            // The prefix folder must already exist from an earlier generation pass.
            save2.SaveMapInfo(mapInfo, prefix + "_info.bytes", prefix);
        }
    }
}
