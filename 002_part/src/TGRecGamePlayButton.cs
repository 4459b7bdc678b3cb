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
	/// The button is marked unsupported first and only re-evaluated once social information
	/// arrives; without Social nothing changes.
	/// </summary>
	void OnEnable() 
	{
		if (TGTools.Social != null) 
		{  
			UpdateButtonState(false);
			TGTools.Social.onUpdatedSocialInformation += onUpdatedSocialInformation;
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
			// Each social update adds another listener, so repeated updates make one click start
			// recording several times.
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
