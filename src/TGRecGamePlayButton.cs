using UnityEngine;
using UnityEngine.UI;

public class TGRecGamePlayButton : MonoBehaviour 
{
    #region Enums

    public enum ButtonStyle 
    {
        HIDE_BUTTON,
        DISABLE_BUTTON
    };

    #endregion


	public TGRecGamePlay.TGRecGamePlayPosition cameraPosition;
	public ButtonStyle ifRecodingNotSupported;

	void Start () {
	}

	/// <summary>
	/// The button follows whether recording is available, and is re-evaluated once social
	/// information arrives; without Social nothing changes.
	/// </summary>
	void OnEnable() 
	{
		if (TGTools.Social != null) 
		{  
			// Subscribed first, so that the OnDisable of an unsupported button unsubscribes it.
			TGTools.Social.onUpdatedSocialInformation += onUpdatedSocialInformation;
			UpdateButtonState(TGTools.RecordGameplay.RecordingAvailable ());
		}
	}

	void onUpdatedSocialInformation(Texture2D userAvatar, string userName)
	{
		UpdateButtonState (TGTools.RecordGameplay.RecordingAvailable ());
	}

	void UpdateButtonState(bool recordingAvailable)
	{
		var button = GetComponent<Button> ();
		if (recordingAvailable) 
		{			
			// The listener replaces the one of an earlier social update, so one click starts
			// recording once.
			button.onClick.RemoveAllListeners ();
			button.onClick.AddListener (() => 
			{
				StartRecording();
			});
		} 
		else 
		{
			if (ifRecodingNotSupported == ButtonStyle.DISABLE_BUTTON) 
			{
				button.interactable = false;
			} else 
			{
				button.gameObject.SetActive (false);
			}
			// Disabling the script runs OnDisable, which unsubscribes and clears all click
			// listeners.
			enabled = false;
		}
	}

	void OnDisable() 
	{
		if (TGTools.Social != null) 
		{
			TGTools.Social.onUpdatedSocialInformation -= onUpdatedSocialInformation;
		}
		GetComponent<Button> ().onClick.RemoveAllListeners ();
	}
	
	void StartRecording () 
	{
        TGTools.RecordGameplay.ShowRecGamePlay(cameraPosition); 
	}		
}
