/*
 * Tags the probes of either the main menu or the game with the sky's current hour. renderedHour
 * stays -1 until the first refresh.
 */
using UnityEngine;

public class TOD_ReflectionProbe : MonoBehaviour
{
	public bool isMainMenu;

	[HideInInspector]
	public float renderedHour = -1;

	public static void RefreshProbe(bool isMainMenu)
	{
		TOD_ReflectionProbe[] probes = FindObjectsOfType<TOD_ReflectionProbe>();
		for (int i = 0; i < probes.Length; i++)
		{
			if (probes[i].isMainMenu == isMainMenu)
			{
				probes[i].renderedHour = TOD_Sky.Instance.Cycle.Hour;
			}
		}
	}
}
