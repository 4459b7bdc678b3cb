/*
 * Hands the canvas to the ads banner check on start, on enable and on each banner-shown event;
 * OnEnable subscribes to that event and OnDisable unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasScaler))]
public partial class TGCanvasResizer : MonoBehaviour {
	private Canvas myCanvas;
	private void Start () {
		OnBannerShow();
	}
	private void OnEnable () {
		TGTools.Ads.onBannerShow += new System.Action(OnBannerShow);
		if (myCanvas == null) myCanvas = GetComponent<Canvas>();
		OnBannerShow();
	}
	private void OnDisable () {
		if (TGTools.Ads != null) {
			// A new delegate for the same method and instance equals the one added, so this
			// removes it.
			TGTools.Ads.onBannerShow -= new System.Action(OnBannerShow);
		}
	}
	private void OnBannerShow () {
		if (myCanvas == null) myCanvas = GetComponent<Canvas>();
		if (myCanvas != null) {
			TGTools.Ads.CheckBannerDisplayed(myCanvas);
		}
	}
}
