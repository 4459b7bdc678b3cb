/*
 * Holds the recording overlay objects and hides the overlay and both stop buttons on start. Every
 * recording query returns false, ShowRecGamePlay calls an empty StartRecording, and StopRecording
 * only shows the banner ad.
 */
using UnityEngine;
using UnityEngine.UI;


public class TGRecGamePlay : MonoBehaviour 
{
	public enum TGRecGamePlayPosition
	{
		TOP_LEFT,
		MIDDLE_LEFT,
		BOTTOM_LEFT,
		BOTTOM_CENTER,
		BOTTOM_RIGHT,
		MIDDLE_RIGHT,
		TOP_RIGHT,
		TOP_CENTER
	};

	public GameObject recGamePlayCanvas;
	public GameObject imageBlinkFaceCam;
	public GameObject imageBlinkScreenOnly;
	public GameObject stopButtonFaceCam;
	public GameObject stopButtonScreenOnly;

	/// <summary>
	/// Seconds summed from frame deltas in Update; it is never reset.
	/// </summary>
	private float count;

	// Use this for initialization
	void Start () 
	{
		// Hidden here so the overlay starts off whatever the scene saved.
		recGamePlayCanvas.SetActive (false);
		stopButtonFaceCam.SetActive (false);
		stopButtonScreenOnly.SetActive (false);
	}

	public void ShowRecGamePlay(TGRecGamePlayPosition position = TGRecGamePlayPosition.TOP_LEFT)
	{
		StartRecording ();	
	}

	private bool ShowCamPreview()
	{
        return false;
	}

	public bool RecordingAvailable() 
	{       
		return false;
	}

	private void StartRecording() 
	{
	}
		
	public bool IsRecording()
	{
        return false;
	}

	public void StopRecording()
	{
		// Stopping asks TGTools to show the banner ad.
		TGTools.Ads.ShowBanner();
	}

	// Update is called once per frame
	void Update () 
	{
		count += Time.deltaTime;
		if(count > 3f)
		{
		}// if(count > 3f)
	}


}
