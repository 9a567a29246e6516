/*
 * Static front end to one Dialog, created lazily from a prefab under the DialogBox whose Awake ran
 * last. Callers use Show, ShowLoadingScreen and the hide methods without holding a reference, and
 * each call does nothing when there is no instance or no Dialog. It also owns the auto-close
 * timer, which starts with Invoke and is cancelled with CancelInvoke when a loading screen or
 * back-key close takes over.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class DialogBox : MonoBehaviour {

	/// <summary>
	/// Reading this property goes through messageBox, so it can instantiate the prefab as a side
	/// effect.
	/// </summary>
	public static bool showingDialog {
		get {
			if (mInst != null) {
				Dialog box = mInst.messageBox;
				if (box != null) return box.showingDialogScreen;
			}
			return false;
		}
	}
	public static bool showingLoadingScreen {
		get {
			if (mInst != null) {
				Dialog box = mInst.messageBox;
				if (box != null) return box.showingLoadingScreen;
			}
			return false;
		}
	}

	private static DialogBox mInst;

	public GameObject prefab;

	private GameObject mChild;
	private Dialog mBox;

	private Dialog messageBox {
		get {
			// On failure the prefab is cleared, so later reads return null instead of
			// instantiating again.
			if (mBox == null && prefab != null) {
				mChild = Instantiate(prefab) as GameObject;
				mChild.transform.SetParent( transform );
				mBox = mChild.GetComponent<Dialog>();
				if (mBox == null) {
					Debug.LogError("No message box found", this);
					Destroy(mChild);
					prefab = null;
				}
			}
			return mBox;
		}
	}
	private void Awake() {
		// Each new DialogBox replaces the static instance, and the statics always act on the
		// latest one.
		mInst = this;
	}

	/// <summary>
	/// Back-key close, as tapping No: callback(false) runs once the slide-out ends. A pending
	/// auto-close is cancelled.
	/// </summary>
	public static void CloseDialog ()
	{
		if (mInst != null) {
			Dialog box = mInst.messageBox;
			if (box != null && box.showingDialogScreen) {
				Debug.Log ("Closing the dialog from escape");
				mInst.CancelInvoke();
				box.noButton.onButtonPress.Invoke();
			}
		}
	}

	public static void Show(string title, string body, string ok, Dialog.Callback callback, bool showNativeAd = false, bool autoClose = false,
	float closeDelay = 2f) 
	{
		// The loading screen is hidden first because HideLoading clears showingDialog at once.
		// Without that step, the showingDialogScreen check below would reject the message.
		if (showingLoadingScreen) HideLoadingScreen ();
		if (mInst != null) {
			// The sound plays even when the request is dropped below.
			SoundManager.instance.PlayOneShot(AudioClips.ButtonTap);
			
			Dialog box = mInst.messageBox;
			// When a dialog is already open, the new request is ignored and the earlier callback
			// stays in place.
			if (box != null && !box.showingDialogScreen) {
				Debug.Log ("Showing Dialog");
				box.callback = callback;
				box.Show(title, body, ok, showNativeAd, autoClose);
				if (showNativeAd) {
					AdsManager.instance.ShowNativeAd();
				}
				if (autoClose) 
				{
					// Calls the method by name after closeDelay seconds. With the default of 2,
					// the callback gets true about 2.5 s after Show, once the 0.5 s slide-out
					// ends.
					mInst.Invoke ("HideDialogIfAutoCloseEnabled", closeDelay);
				}
			}
		}
	}
	void HideDialogIfAutoCloseEnabled ()
	{
		if (mInst != null) {
			mInst.messageBox.HideDialog(true);
		}
	}

	public static void ShowBackToHomeButton ()
	{
		if (mInst != null) {
			Dialog box = mInst.messageBox;
			if (box != null) {
				
			}
		}
	}

	public static void Show(string title, string body, string yes, string no, Dialog.Callback callback, bool showNativeAd = false) {
		if (showingLoadingScreen) HideLoadingScreen();
		if (mInst != null) {
			SoundManager.instance.PlayOneShot(AudioClips.slide);
		
			Dialog box = mInst.messageBox;
			if (box != null && !box.showingDialogScreen) {
				Debug.Log ("Showing Dialog");
				box.callback = callback;
				box.Show(title, body, yes, no, showNativeAd);
				if (showNativeAd) {
					AdsManager.instance.ShowNativeAd();
				}
			}
		}
	}
	public static void ShowLoadingScreen(string status, bool showNativeAd = false) {
		if (mInst != null) {
			if(SoundManager.instance)
				SoundManager.instance.PlayOneShot(AudioClips.slide);
		
			Dialog box = mInst.messageBox;

			if (showNativeAd) {
				AdsManager.instance.ShowNativeAd();
			}

			// When the loading screen is already up, only its text is replaced and auto-close
			// timers are left alone. Otherwise any pending auto-close is cancelled before the
			// screen is rebuilt.
			if (showingLoadingScreen) {
				box.UpdateLoadingScreenText(status);
			} else {
				mInst.CancelInvoke();
				box.ForceHideDialog();
				if (box != null) box.ShowLoading(status);
			}
		}
	}
	public static void HideLoadingScreen() {
		if (mInst != null) {
			Dialog box = mInst.messageBox;
			AdsManager.instance.HideNativeAd();
			if (box != null) box.HideLoading();
		}
	}
	public static void HideDialog() {
		if (mInst != null) {
			Dialog box = mInst.messageBox;
			if (box != null) 
			{
				// ForceHideDialog clears closing, so the No handler's guard passes and it goes on
				// to report false.
				box.ForceHideDialog();
				box.noButton.onButtonPress.Invoke();
			}
		}
	}
	public static void UpdateLoaderText(string status) {
		if (mInst != null) {
			// Every text update plays the tap sound.
			SoundManager.instance.PlayOneShot(AudioClips.ButtonTap);
			Dialog box = mInst.messageBox;
			if (box != null) box.UpdateLoadingScreenText(status);
		}
	}

	public static void ShowNativeAd(NativeContentAd nativeContentAd) {
		if (mInst != null) {
			Dialog box = mInst.messageBox;
			if (box != null) box.ShowNativeAd(nativeContentAd);
		}
	}
	public static void HideNativeAd() {
		if (mInst != null) {
			Dialog box = mInst.messageBox;
			if (box != null) box.HideNativeAd();
		}
	}

}
