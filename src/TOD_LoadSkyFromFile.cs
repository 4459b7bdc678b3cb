/*
 * At Start, loads sky parameters from textAsset into sky, or into TOD_Sky.Instance when no sky is
 * set.
 */
using UnityEngine;

public class TOD_LoadSkyFromFile : MonoBehaviour
{
	public TOD_Sky sky;
	public TextAsset textAsset;

	protected void Start()
	{
		if (!sky) { sky = TOD_Sky.Instance; }
		if (textAsset) { sky.LoadParameters(textAsset.text); }
	}
}
