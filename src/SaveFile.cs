/*
 * Writes data with BinaryFormatter into a per-city folder under the project's Resources directory,
 * and reads it back as TextAsset resources. Save and SaveDic create the city folder first.
 * SaveMapInfo does not, so that folder must already exist. The load methods take a
 * Resources-relative name without an extension, so a file saved as prefix/prefix.bytes is loaded
 * as prefix/prefix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Random = UnityEngine.Random;

public class SaveFile {
    public static string PEDESTRIAN_DATA = "PedestrianWaypoints";
    public static string WAYPOINT_LIST_DATA = "WaypointListData";

    /// <summary>
    /// The path is relative to the working directory. Files are written under Resources so that the
    /// Load methods can reach them through Resources.Load.
    /// </summary>
    private string path = "./Assets/Resources/";


    public SaveFile() { }

    public void Start() { }


    public void Save(ArrayList lst,
        string fileName,
        string cityName) {
        BinaryFormatter bf = new BinaryFormatter();

        Directory.CreateDirectory(path + "/" + cityName);

        using (FileStream file =
            File.Create(path + "/" + cityName + "/" + fileName)) {
            bf.Serialize(file, lst);
        }

        Debug.Log("File saved!");
    }


    public void SaveDic(Dictionary<string, List<WayInfo>> dic,
        string fileName,
        string cityName) {
        BinaryFormatter bf = new BinaryFormatter();

        Directory.CreateDirectory(path + "/" + cityName);

        using (FileStream file =
            File.Create(path + "/" + cityName + "/" + fileName)) {
            bf.Serialize(file, dic);
        }

        Debug.Log("File dic saved!");
    }

    public void SaveMapInfo(MapInfo mapInfo,
        string fileName,
        string cityName) {
        BinaryFormatter bf = new BinaryFormatter();


        using (FileStream file =
            File.Create(path + "/" + cityName + "/" + fileName)) {
            bf.Serialize(file, mapInfo);
        }

        Debug.Log("File saved2!");
    }

    public ArrayList Load(string fileName) {
        BinaryFormatter bf = new BinaryFormatter();

        // Resources.Load takes the path without the .bytes extension. The asset's bytes hold the
        // serialized data written by the Save methods.
        var byteArray = Resources.Load<TextAsset>(fileName).bytes;

        MemoryStream ms = new MemoryStream(byteArray);
        ArrayList lst = (ArrayList) bf.Deserialize(ms);

        Resources.UnloadUnusedAssets();

        return lst;
    }


    public Dictionary<string, List<WayInfo>> LoadDic(String fileName) {
        BinaryFormatter bf = new BinaryFormatter();

        var byteArray = Resources.Load<TextAsset>(fileName).bytes;

        MemoryStream ms = new MemoryStream(byteArray);

        Dictionary<string, List<WayInfo>> dic =
            (Dictionary<string, List<WayInfo>>) bf.Deserialize(ms);

        Resources.UnloadUnusedAssets();

        return dic;
    }

    public MapInfo LoadMapInfo(string fileName) {
        BinaryFormatter bf = new BinaryFormatter();

        // fileName names both the folder and the file stem, which matches SaveMapInfo being called
        // with the city prefix and the file name prefix_info.bytes.
        var byteArray = Resources.Load<TextAsset>(fileName + "/" + fileName + "_info").bytes;

        MemoryStream ms = new MemoryStream(byteArray);

        MapInfo mapInfo =
            (MapInfo) bf.Deserialize(ms);

        Resources.UnloadUnusedAssets();

        return mapInfo;
    }
}
