using UnityEngine;
using UnityEngine.SceneManagement;

public static class TGTools
{
	// The services are created on first use and kept across scene loads, so no scene has to hold them.
	private static TGAds ads;
	private static TGBilling billing;
	private static TGSocial social;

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

	public static TGRecGamePlay RecordGameplay
	{
		get { return Object.FindObjectOfType<TGRecGamePlay>(); }
	}

	// The loading scene shows the progress bar, then loads sceneName.
	public static void LoadScene(string sceneName)
	{
		TGLoadingScene.nextSceneName = sceneName;
		SceneManager.LoadScene("LoadingScene");
	}

	public static void PauseGame(bool pause)
	{
		Time.timeScale = pause ? 0f : 1f;
		HUDPause.GamePaused = pause;
	}

	// The game lowers its render settings on phones and tablets.
	public static bool isMobilePlatform()
	{
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}

	private static T CreateService<T>() where T : MonoBehaviour
	{
		GameObject serviceObject = new GameObject(typeof(T).Name);
		Object.DontDestroyOnLoad(serviceObject);
		return serviceObject.AddComponent<T>();
	}
}
