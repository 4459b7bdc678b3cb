/*
 * A MonoBehaviour whose Start and Update hooks perform no work.
 */
using UnityEngine;

public class TGVideoForStores : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{

	}
}
