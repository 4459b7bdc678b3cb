using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Entry point to the platform services (ads, store, social, gameplay recording) and to the
/// scene and pause helpers the game calls by the type name.
/// </summary>
public static class TGTools
{
	private static TGAds ads;
	private static TGBilling billing;
	private static TGSocial social;

	/// <summary>
	/// The ad service. Created on first use and kept across scene loads, so no scene has to hold it.
	/// </summary>
	public static TGAds Ads
	{
		get
		{
			if (ads == null)
			{
				ads = CreateService<TGAds>();
			}
			return ads;
		}
	}

	/// <summary>
	/// The store service that reports purchased in-app items. Created on first use and kept across
	/// scene loads.
	/// </summary>
	public static TGBilling Billing
	{
		get
		{
			if (billing == null)
			{
				billing = CreateService<TGBilling>();
			}
			return billing;
		}
	}

	/// <summary>
	/// The social service that reports the signed-in player. Created on first use and kept across
	/// scene loads.
	/// </summary>
	public static TGSocial Social
	{
		get
		{
			if (social == null)
			{
				social = CreateService<TGSocial>();
			}
			return social;
		}
	}

	/// <summary>
	/// The gameplay recorder of the open scene, or null when the scene has none.
	/// </summary>
	public static TGRecGamePlay RecordGameplay
	{
		get { return Object.FindObjectOfType<TGRecGamePlay>(); }
	}

	/// <summary>
	/// Opens a scene through the loading scene: the loading scene shows the progress bar and then
	/// loads sceneName.
	/// </summary>
	public static void LoadScene(string sceneName)
	{
		TGLoadingScene.nextSceneName = sceneName;
		SceneManager.LoadScene("LoadingScene");
	}

	/// <summary>
	/// Stops game time (time scale 0) while paused and runs it at normal rate (1) again after.
	/// </summary>
	public static void PauseGame(bool pause)
	{
		Time.timeScale = pause ? 0f : 1f;
		HUDPause.GamePaused = pause;
	}

	/// <summary>
	/// True on phones and tablets (Android, iOS), where the game lowers its render settings.
	/// </summary>
	public static bool isMobilePlatform()
	{
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}

	/// <summary>
	/// Services live on their own object that survives scene loads.
	/// </summary>
	private static T CreateService<T>() where T : MonoBehaviour
	{
		GameObject serviceObject = new GameObject(typeof(T).Name);
		Object.DontDestroyOnLoad(serviceObject);
		return serviceObject.AddComponent<T>();
	}
}
