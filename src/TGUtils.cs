/*
 * Static helpers for a city-based Unity scene. LoadCityPositions reads a per-city text file named
 * from the active scene and fills the shared degree and meter bound fields. The other helpers
 * combine paths, clamp numbers, reverse lists, match vertices, spawn marker cubes and append log
 * lines. They also measure world-space extents or centers of meshes. The bound fields stay 0 until
 * LoadCityPositions runs, and each run overwrites only the sides it finds in the file.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using System;
using UnityEngine.SceneManagement;

public class TGUtils
{
	/// <summary>
	/// Edge values in degrees; the meter fields below hold the same sides, and LoadCityPositions
	/// fills both sets.
	/// </summary>
	public static double topDegrees = 0;
	public static double bottomDegrees = 0;
	public static double leftDegrees = 0;
	public static double rightDegrees = 0;

	public static double topMeters = 0;
	public static double bottomMeters = 0;
	public static double leftMeters = 0;
	public static double rightMeters = 0;



	public static string ProperPathCombine(string root, string path)
	{
		// Combining one segment at a time puts the platform's separator between parts, e.g. root
		// "data" and path "a/b" give Path.Combine(Path.Combine("data", "a"), "b"); an empty
		// segment from a doubled or trailing slash adds nothing.
		string[] folders = path.Split('/');
		string properPath = root;
		for (int i = 0; i < folders.Length; i++)
			properPath = Path.Combine(properPath, folders[i]);

		return properPath;
	}

	public static void LoadCityPositions()
	{
		// The city is the scene name up to its first '_', so a scene "abc_day" reads
		// world/abc/rawassets/abc_position.bytes.
		string cityName = SceneManager.GetActiveScene().name.Split('_')[0];

		using StreamReader reader = new StreamReader(Application.dataPath + "/world/" + cityName + "/rawassets/" + cityName + "_position.bytes");
		// Values count as degrees until a line containing "meters" appears; a line containing
		// "degrees" switches back, and the switch already applies to that same line.
		bool isDegrees = true;

		while (reader.Peek() != -1)
		{
			// Lowercasing lets "Top" and "TOP" match; double.Parse below uses the current culture
			// and throws on text that is not a number.
			string currentLine = reader.ReadLine().Trim().ToLower();

			if (currentLine.Contains("degrees"))
				isDegrees = true;
			else if (currentLine.Contains("meters"))
				isDegrees = false;

			if (currentLine.StartsWith("top"))
			{
				// Replace removes the keyword wherever it appears, so "top 12.5" leaves "12.5".
				double value = double.Parse(currentLine.Replace("top", string.Empty).Trim());

				if (isDegrees)
					topDegrees = value;
				else
					topMeters = value;
			}
			else if (currentLine.StartsWith("left"))
			{
				double value = double.Parse(currentLine.Replace("left", string.Empty).Trim());

				if (isDegrees)
					leftDegrees = value;
				else
					leftMeters = value;
			}
			else if (currentLine.StartsWith("bottom"))
			{
				double value = double.Parse(currentLine.Replace("bottom", string.Empty).Trim());

				if (isDegrees)
					bottomDegrees = value;
				else
					bottomMeters = value;
			}
			else if (currentLine.StartsWith("right"))
			{
				double value = double.Parse(currentLine.Replace("right", string.Empty).Trim());

				if (isDegrees)
					rightDegrees = value;
				else
					rightMeters = value;
			}
		}
	}
	/// <summary>
	/// Returns min below the range and max above it, e.g. 12 with 0..10 gives 10.
	/// </summary>
	public static double ClampDouble(double value, double min, double max)
	{
		if (value < min)
			return min;
		else if (value > max)
			return max;

		return value;
	}

	public static void CreateTestCube(string name, Vector2 position)
	{
		// The 2D x and y become world x and z, at a fixed height of 1000.
		CreateTestCube(name, new Vector3(position.x, 1000f, position.y));
	}

	public static void CreateTestCube(string name, Vector3 position)
	{
		// All test cubes gather under one object of this name, which is created on first use.
		GameObject parenteh = GameObject.Find("DEBUGCUBESPARENT");

		if (parenteh == null)
			parenteh = new GameObject("DEBUGCUBESPARENT");

		GameObject newTestCube;

		newTestCube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		newTestCube.transform.position = position;
		newTestCube.name = name;

		newTestCube.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Passing true keeps the cube at its world position when it is parented.
		newTestCube.transform.SetParent(parenteh.GetComponent<Transform>(), true);
	}

	public static void WriteLog(string line)
	{
		// Opens the file in append mode for each line and closes it before returning.
		StreamWriter log = new StreamWriter(@"c:\GameDev\log.txt", true);
		log.WriteLine(line);
		log.Flush();
		log.Close();
	}

	public static List<T> InvertList<T>(List<T> list)
	{
		// Builds a new list and leaves the input untouched; an empty list gives an empty result.
		List<T> invertedList = new List<T>();

		for (int i = list.Count - 1; i > -1; i--)
			invertedList.Add(list[i]);

		return invertedList;
	}

	public static int FindVerticeInList(Vector3 vertice, List<Vector3> verticesList)
	{
		for (int i = 0; i < verticesList.Count; i++)
		{
			// The first vertex closer than 0.01 units counts as a match; -1 means none.
			if (Vector3.Distance(vertice, verticesList[i]) < 0.01f)
				return i;
		}

		return -1;
	}
	/// <summary>
	/// Returns the first portion of the name of the active scene, up until the first '_' character.
	/// </summary>
	public static string GetCityName()
	{
		return SceneManager.GetActiveScene().name.Split('_')[0];
	}

	/// <summary>
	/// Gets bounds for a parent with multiple mesh-filtered children.
	/// </summary>
	public static Vector2 MeasureObjectSize(Transform parent)
	{
		// GetComponentsInChildren also includes the parent's own MeshFilter.
		MeshFilter[] components = parent.GetComponentsInChildren<MeshFilter>();
		float minX = float.MaxValue;
		float maxX = float.MinValue;
		float minZ = float.MaxValue;
		float maxZ = float.MinValue;
		for (int index = 0; index < components.Length; ++index)
		{
			Mesh mesh = components[index].sharedMesh;
			// Reaches vertices through the triangle index list, so shared vertices are checked
			// more than once and vertices that no triangle uses are skipped.
			for (int i = 0; i < mesh.triangles.Length; ++i)
			{
				Vector3 worldPos = components[index].transform.TransformPoint(mesh.vertices[mesh.triangles[i]]);
				if (worldPos.x < minX)
					minX = worldPos.x;
				if (worldPos.x > maxX)
					maxX = worldPos.x;
				if (worldPos.z < minZ)
					minZ = worldPos.z;
				if (worldPos.z > maxZ)
					maxZ = worldPos.z;
			}
		}

		// Only the x and z spans are returned; with no mesh filters the starting extremes give
		// infinite spans.
		return new Vector2(Mathf.Abs(maxX - minX), Mathf.Abs(maxZ - minZ));
	}

	public static Vector3 GetTriMiddle(Transform parent, Vector3[] vertices)
	{
		Vector3 minimum = Vector3.positiveInfinity;
		Vector3 maximum = Vector3.negativeInfinity;

		for (int i = 0; i < vertices.Length; i++)
		{
			// The caller's array is overwritten with world positions.
			vertices[i] = parent.TransformPoint(vertices[i]);
			minimum.x = Mathf.Min(minimum.x, vertices[i].x);
			minimum.y = Mathf.Min(minimum.y, vertices[i].y);
			minimum.z = Mathf.Min(minimum.z, vertices[i].z);

			maximum.x = Mathf.Max(maximum.x, vertices[i].x);
			maximum.y = Mathf.Max(maximum.y, vertices[i].y);
			maximum.z = Mathf.Max(maximum.z, vertices[i].z);
		}

		// Midpoint of the world-space bounding box, e.g. x from 0 to 4 gives 2; an empty array
		// yields NaN because the infinities cancel.
		return (maximum + minimum) / 2;
	}

	public static Vector3 GetMiddle(GameObject objectToGetMiddle)
	{
		Vector3 minimum = Vector3.positiveInfinity;
		Vector3 maximum = Vector3.negativeInfinity;

		// Reads only the object's own MeshFilter, which must be present.
		Mesh meshToEdit = objectToGetMiddle.GetComponent<MeshFilter>().sharedMesh;
		for (int i = 0; i < meshToEdit.vertices.Length; i++)
		{
			Vector3 worldPos = objectToGetMiddle.transform.TransformPoint(meshToEdit.vertices[i]);
			if (minimum.x > worldPos.x)
				minimum.x = worldPos.x;
			if (minimum.y > worldPos.y)
				minimum.y = worldPos.y;
			if (minimum.z > worldPos.z)
				minimum.z = worldPos.z;

			if (maximum.x < worldPos.x)
				maximum.x = worldPos.x;
			if (maximum.y < worldPos.y)
				maximum.y = worldPos.y;
			if (maximum.z < worldPos.z)
				maximum.z = worldPos.z;
		}

		return (maximum + minimum) / 2;
	}

	public static Vector3 FindMiddleChildrenAndParent(GameObject parent)
	{
		// Merges the bounds of every mesh under the object, itself included, into one center.
		MeshFilter[] components = parent.GetComponentsInChildren<MeshFilter>();
		Vector3 minimum = Vector3.positiveInfinity;
		Vector3 maximum = Vector3.negativeInfinity;

		for (int j = 0; j < components.Length; j++)
		{
			Mesh meshToEdit = components[j].sharedMesh;
			for (int i = 0; i < meshToEdit.vertices.Length; i++)
			{
				Vector3 worldPos = components[j].transform.TransformPoint(meshToEdit.vertices[i]);
				if (minimum.x > worldPos.x)
					minimum.x = worldPos.x;
				if (minimum.y > worldPos.y)
					minimum.y = worldPos.y;
				if (minimum.z > worldPos.z)
					minimum.z = worldPos.z;

				if (maximum.x < worldPos.x)
					maximum.x = worldPos.x;
				if (maximum.y < worldPos.y)
					maximum.y = worldPos.y;
				if (maximum.z < worldPos.z)
					maximum.z = worldPos.z;
			}
		}

		return (maximum + minimum) / 2;
	}
}
