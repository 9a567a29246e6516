using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads native ads for the dialog's ad panel.
/// </summary>
public class AdsManager : MonoBehaviour {
	public static AdsManager instance;

	void Awake() {
		instance = this;
	}

	public void ShowNativeAd() {
		NativeContentAd.Load(DialogBox.ShowNativeAd);
	}

	public void HideNativeAd() {
		DialogBox.HideNativeAd();
	}
}
