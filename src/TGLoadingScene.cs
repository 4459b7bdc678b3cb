/*
 * Shows a loading screen that loads the next scene asynchronously and mirrors its progress in a
 * percentage text and a fill bar. Awake first hides the banner ad. When the quality level is 6,
 * Awake replaces it with a level chosen from memory, core count and screen size. The target scene
 * comes from the static nextSceneName, which is shared across scenes; when it is blank, build
 * index 2 is loaded and the static showFeaturedGame is reset so the featured image stays hidden.
 * Start runs once, fills in the UI and launches the loading coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
public class TGLoadingScene : MonoBehaviour {
	public Text percentage;
	public Image imageBar;
	public Image featuredGame;
	public static bool showFeaturedGame = false;
	public Text versionText;
	private bool loadingStarted = false;
	public static string nextSceneName = string.Empty;
	private int overallQuality = 0;
	private void Awake () {
		TGTools.Ads.HideBanner();
		try {
			CheckAutoQuality();
			if(nextSceneName == null || nextSceneName.Trim().Length == 0) {
				showFeaturedGame = false;
			}
		} catch (System.Exception e) {
			Debug.LogError("TGLoadingScene: "+e.Message);
			// Any failure during quality selection falls back to fixed level 3.
			QualitySettings.SetQualityLevel(3, true);
		}
	}
	public void Start () {
		// Start is public, so this flag keeps a second call from starting another load.
		if(loadingStarted) {
			return;
		}
		loadingStarted = true;
		percentage.text = "0%";
		imageBar.fillAmount = 0f;
		versionText.text = "V" + TGBuildConfig.BUILD_VERSION+" ("+TGBuildConfig.BUILD_CODE_VERSION + ") Q"+QualitySettings.GetQualityLevel();
		featuredGame.gameObject.SetActive(showFeaturedGame);
		StartCoroutine (StartLoad (nextSceneName));
	}
	private IEnumerator StartLoad (string _sceneName) {
		if(SceneManager.sceneCount>1) {
			Debug.LogError("[TGTOOLS ERROR] Cena (1) não encontrada... só existe uma cena ativa no Build Settings!!");            
		} else {
			TGTools.Ads.HideBanner();
			// A real-time wait still ends when Time.timeScale is zero.
			yield return new WaitForSecondsRealtime(0.35f);
			Application.backgroundLoadingPriority = ThreadPriority.High;
			float percent = 0f;
			AsyncOperation loadingScene;
			if(_sceneName != null && _sceneName.Trim().Length > 0) {
				loadingScene = SceneManager.LoadSceneAsync(_sceneName);
				// Cleared so that a later pass through this screen without a new name loads build
				// index 2.
				nextSceneName = string.Empty;
			} else {
				loadingScene = SceneManager.LoadSceneAsync(2);
			}
			while (!loadingScene.isDone) {
				// Progress runs from 0 to 1, so 0.45 shows as "45%" and fills a bit under half the
				// bar.
				percent = loadingScene.progress;
				percentage.text = (percent*100).ToString("N0")+"%";
				imageBar.fillAmount = percent;				
				yield return null;
			}
			percentage.text = "100%";
			imageBar.fillAmount = 1f;
			yield return loadingScene;
		}
		yield return null;
	}
	public void CheckAutoQuality () {
		if(QualitySettings.GetQualityLevel() == 6) {
			SelectAutomaticQuality();
		}
	}
	private void SelectAutomaticQuality () {
		// Megabytes of system memory minus graphics memory; this difference, not graphics memory
		// alone, sets the base score.
		int graphicsCardMEMORY = SystemInfo.systemMemorySize - SystemInfo.graphicsMemorySize;
		int cpuLevel = Mathf.Clamp(SystemInfo.processorCount, 1, 4);
		Debug.Log("SystemInfo.systemMemorySize: " + SystemInfo.systemMemorySize);
		Debug.Log("SystemInfo.graphicsMemorySize: " + SystemInfo.graphicsMemorySize);
		Debug.Log("vram: " + graphicsCardMEMORY);
		Debug.Log("cpus: " + cpuLevel);
		// Example: 4 cores and 3000 MB give 6. A 1920x1080 screen (2073600 pixels) subtracts
		// nothing, and the fixed -1 brings it to 5, within the clamp.
		if (graphicsCardMEMORY >= 1024) {
			overallQuality = cpuLevel + 2;
		} else if (graphicsCardMEMORY >= 512) {
			overallQuality = cpuLevel + 1;
		} else {
			overallQuality = cpuLevel;
		}
		float screenRes = Screen.width * Screen.height;
		if (screenRes >= 2073600) {
			overallQuality += 0;
		} else if (screenRes >= 921600) {
			overallQuality -= 1;
		} else if (screenRes >= 614400) {
			overallQuality -= 2;
		} else if (screenRes >= 307200) {
			overallQuality -= 3;
		} else {
			overallQuality -= 4;
		}
		overallQuality -= 1;
		// Clamping to 0..5 means level 6, which triggers this selection, is never chosen here.
		overallQuality = Mathf.Clamp(overallQuality, 0, 5);
		float shadowDistance = QualitySettings.shadowDistance;
		int masterTextureLimit = QualitySettings.masterTextureLimit;
		bool anisoHigh = QualitySettings.anisotropicFiltering == AnisotropicFiltering.ForceEnable;
		if( QualitySettings.shadowDistance != shadowDistance ) {
			QualitySettings.shadowDistance = shadowDistance;
		}
		if( QualitySettings.masterTextureLimit != masterTextureLimit ) {
			QualitySettings.masterTextureLimit = masterTextureLimit;
		}
		if( (QualitySettings.anisotropicFiltering == AnisotropicFiltering.ForceEnable) != anisoHigh ) {
			if( anisoHigh ) {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			} else if( overallQuality < 3 ) {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			} else {
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
		}
		if(
			Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.WSAPlayerX64 ||
			Application.platform == RuntimePlatform.WSAPlayerX86 ||
			Application.platform == RuntimePlatform.WSAPlayerARM
		) {
			QualitySettings.antiAliasing = 0;
		}
		// Passing true applies the expensive changes immediately.
		QualitySettings.SetQualityLevel(overallQuality, true);
	}
}
