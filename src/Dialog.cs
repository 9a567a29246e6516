/*
 * Drives one modal panel that serves as a one-button message box, a two-button yes/no prompt, or a
 * loading screen, each sliding in from below and out upward with LeanTween. The Show overloads and
 * ShowLoading first reset everything through ForceHideDialog, then turn on only the widgets they
 * need, pick an Arabic or styled font, and start the slide-in. A button press sets the closing
 * flag and slides the panel out. When the slide-out ends, ButtonCallback clears state and reports
 * true or false to the one stored callback. Outside code reads showingDialog and showingLoading to
 * decide whether a new dialog may open.
 */
using UnityEngine;
using System;
using GartarenUiFramework;
using TMPro;

using UnityEngine.UI;
using GoogleMobileAds.Api;
using SA.GoogleDoc;
public class Dialog : MonoBehaviour {
	/// <summary>
	/// Receives true for OK, Yes or an auto-close, and false for No. DialogBox assigns it just
	/// before each Show, and it is kept until the next assignment.
	/// </summary>
	public delegate void Callback(bool response);
	public Callback callback;

	public TextMeshProUGUI title;
	public TextMeshProUGUI body;

	public UIButton okButton;
	public UIButton yesButton;
	public UIButton noButton;

	public TextMeshProUGUI okButtonText;
	public TextMeshProUGUI yesButtonText;
	public TextMeshProUGUI noButtonText;

	public GameObject loadingScreen;
	public TextMeshProUGUI loadingText;
	public GameObject dialogPanel;

	public GameObject nativeAdPanel;
	public Button nativeAdBG;
	public Image nativeAdIcon;
	public TextMeshProUGUI nativeAdHeaderText;
	public TextMeshProUGUI nativeAdBodyText;
	public Image nativeAdAdChoiceIcon;

	DialogType dialogType = DialogType.MessageBox;
	/// <summary>
	/// Also set while the loading screen is up, because ShowLoading goes through ShowDialog.
	/// </summary>
	bool showingDialog = false;
	bool showingLoading = false;
	// From the start of a slide-out until ForceHideDialog: a further tap or back key is ignored.
	bool closing = false;

	/// <summary>
	/// Length in seconds of every slide-in and slide-out tween in this class.
	/// </summary>
	private const float TWEENDURATION = 0.5f;
	public float dialogAnimationDuration = 1f;

	public bool showingDialogScreen {
		get {
			return showingDialog;
		}
	}
	public bool showingLoadingScreen {
		get {
			return showingLoading;
		}
	}
	void OnEnable() {
	}

	void Awake() {
		// OK and Yes share one handler, so either of them reports true.
		okButton.onButtonPress.AddListener(OnButtonYes);
		yesButton.onButtonPress.AddListener(OnButtonYes);
		noButton.onButtonPress.AddListener(OnButtonNo);
	}

	void Start() {
		// Kept hidden until ShowNativeAd receives a non-null ad.
		nativeAdPanel.SetActive(false);
	}

	void OnButtonYes() {
		if (closing) return;
		closing = true;
		AdsManager.instance.HideNativeAd();
		SoundManager.instance.PlayOneShot(AudioClips.slide);

		// Slides from wherever the panel sits to 2000 units above centre over 0.5 s. The answer is
		// only delivered once the panel is off-screen.
		LeanTween.value(dialogPanel, value => {
			dialogPanel.GetComponent<RectTransform>().anchoredPosition = value;
		}, dialogPanel.GetComponent<RectTransform>().anchoredPosition, new Vector2(0f, 2000f), TWEENDURATION).setEase(LeanTweenType.easeInCirc).setOnComplete(() =>
		{
			ButtonCallback(true);
		});
	}

	/// <summary>
	/// Mirrors OnButtonYes, but the slide-out ends by reporting false.
	/// </summary>
	void OnButtonNo() {
		if (closing) return;
		closing = true;
		AdsManager.instance.HideNativeAd();
		SoundManager.instance.PlayOneShot(AudioClips.slide);

		LeanTween.value(dialogPanel, value => {
			dialogPanel.GetComponent<RectTransform>().anchoredPosition = value;
		}, dialogPanel.GetComponent<RectTransform>().anchoredPosition, new Vector2(0f, 2000f), TWEENDURATION).setEase(LeanTweenType.easeInCirc).setOnComplete(() =>
		{
			ButtonCallback(false);
		});
	}

	void ButtonCallback(bool yes) {
		// State is cleared before the callback runs. DialogBox.Show refuses while
		// showingDialogScreen is true, so this order lets the callback open another dialog or a
		// loading screen.
		ForceHideDialog();
		if (callback != null) callback(yes);
	}

	/// <summary>
	/// Resets every flag and widget, so each Show only has to turn on the buttons it uses. Clearing
	/// closing here also lets taps count again if this is called in the middle of a slide-out.
	/// </summary>
	public void ForceHideDialog() {
		showingDialog = false;
		showingLoading = false;
		closing = false;
		dialogPanel.SetActive(false);
		okButton.gameObject.SetActive(false);
		yesButton.gameObject.SetActive(false);
		noButton.gameObject.SetActive(false);
		loadingScreen.SetActive(false);

		AdsManager.instance.HideNativeAd();
	}

	/// <summary>
	/// Ignores any closing already in progress and sets the flag itself. With triggerCallback,
	/// ForceHideDialog runs twice (here and inside ButtonCallback) and the callback gets true.
	/// Without it, no callback runs.
	/// </summary>
	public void HideDialog(bool triggerCallback = false) {
		closing = true;
		LeanTween.value(dialogPanel, value => {
			dialogPanel.GetComponent<RectTransform>().anchoredPosition = value;
		}, dialogPanel.GetComponent<RectTransform>().anchoredPosition, new Vector2(0f, 2000f), TWEENDURATION).setEase(LeanTweenType.easeInCirc).setOnComplete(() =>
		{
			ForceHideDialog();
			if(triggerCallback){
				ButtonCallback(true);
			}
		});
	}
	void ShowDialog() {
		showingDialog = true;

		SoundManager.instance.PlayOneShot(AudioClips.slide);
	}

	public void Show(string titleText, string bodyText, string okText, bool showNativeAd, bool autoClose = false) 
	{
		dialogPanel.GetComponent<RectTransform>().localPosition = new Vector3(2000,0,0);
		ForceHideDialog ();
		ShowDialog();
		// With autoClose no button is shown, so the dialog ends only through the DialogBox timer
		// or the back key.
		if(!autoClose)
			okButton.gameObject.SetActive (true);

		Debug.Log ("Show " + titleText + " " + bodyText + " " + okText + " " + Localization.CurrentLanguage);

		// Arabic text is passed through ArabicFixer and drawn with the skin's Arabic font. Other
		// languages take the font from each label's UIText style and get an upper-cased title,
		// while Arabic titles stay as given.
		if(Localization.CurrentLanguage == LangCode.ar)
        {
			title.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;
			body.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;
			okButtonText.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;

			title.text = ArabicSupport.ArabicFixer.Fix(titleText);
			body.text = ArabicSupport.ArabicFixer.Fix(bodyText);
			okButtonText.text = ArabicSupport.ArabicFixer.Fix (okText);
        }
        else
        {
			title.font = title.GetComponent<UIText>().style.currentStyle.uiFontAsset;
			body.font = body.GetComponent<UIText>().style.currentStyle.uiFontAsset;
			okButtonText.font = okButtonText.GetComponent<UIText>().style.currentStyle.uiFontAsset;

			title.text = titleText.ToUpper();
			body.text = bodyText;
			okButtonText.text = okText;
		}


		// Starts 2000 units below centre and eases to the centre. The panel is only activated when
		// the tween actually starts.
		LeanTween.value(dialogPanel, value=>{
			dialogPanel.GetComponent<RectTransform>().anchoredPosition = value;
		},new Vector2(0f,-2000f),Vector2.zero , TWEENDURATION).setEase (LeanTweenType.easeOutCirc).setOnStart(()=>
		{
			dialogPanel.SetActive(true);
		});
	}

	public void Show(string titleText, string bodyText, string yesText, string noText, bool showNativeAd) 
	{
		ForceHideDialog();
		ShowDialog();
		yesButton.gameObject.SetActive (true);
		noButton.gameObject.SetActive (true);

		if(Localization.CurrentLanguage == LangCode.ar)
		{
			title.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;
			body.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;
			yesButtonText.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;
			noButtonText.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;
			okButtonText.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;

			title.text = ArabicSupport.ArabicFixer.Fix(titleText);
			body.text = ArabicSupport.ArabicFixer.Fix(bodyText);
			yesButtonText.text = ArabicSupport.ArabicFixer.Fix (yesText);
			noButtonText.text = ArabicSupport.ArabicFixer.Fix (noText);
		}
		else
		{
			title.font = title.GetComponent<UIText>().style.currentStyle.uiFontAsset;
			body.font = body.GetComponent<UIText>().style.currentStyle.uiFontAsset;
			yesButtonText.font = yesButtonText.GetComponent<UIText>().style.currentStyle.uiFontAsset;
			noButtonText.font = noButtonText.GetComponent<UIText>().style.currentStyle.uiFontAsset;
			okButtonText.font = okButtonText.GetComponent<UIText>().style.currentStyle.uiFontAsset;

			title.text = titleText.ToUpper();
			body.text = bodyText;
			yesButtonText.text = yesText;
			noButtonText.text = noText;
		}



		LeanTween.value(dialogPanel, value=>{
			dialogPanel.GetComponent<RectTransform>().anchoredPosition = value;
		},new Vector2(0f,-2000f),Vector2.zero , TWEENDURATION).setEase (LeanTweenType.easeOutCirc).setOnStart(()=>
		{
			dialogPanel.SetActive(true);
		});
	}

	/// <summary>
	/// Clears any dialog first, so a message box and the loading screen are never up together.
	/// </summary>
	public void ShowLoading(string status) {
		ForceHideDialog();
		ShowDialog();
		showingLoading = true;
		SoundManager.instance.PlayOneShot(AudioClips.slide);
		// Stops a slide-out from HideLoading that would still hide this screen when it ends.
		LeanTween.cancel(loadingScreen);

		if(Localization.CurrentLanguage == LangCode.ar)
		{
			loadingText.font = GameSkinData.uiSkin.currentUIData.arabicFontAsset;
			loadingText.text = ArabicSupport.ArabicFixer.Fix(status);
		}
		else
		{
			loadingText.font = loadingText.GetComponent<UIText>().style.currentStyle.uiFontAsset;
			loadingText.text = status;
		}

		// Forces layout of the new text and font before the slide-in begins.
		Canvas.ForceUpdateCanvases();
		loadingText.Rebuild(CanvasUpdate.MaxUpdateValue);

		LeanTween.value(loadingScreen, value=>{
			loadingScreen.GetComponent<RectTransform>().anchoredPosition = value;
		},new Vector2(0f,-2000f),Vector2.zero , TWEENDURATION).setEase (LeanTweenType.easeOutCirc).setOnStart(()=>
		{
			loadingScreen.SetActive(true);
		});
	}
	public void HideLoading() {
		// Both flags are cleared at once, not at the end of the tween. DialogBox therefore reports
		// nothing showing during the slide-out, and a new dialog can open immediately.
		showingLoading = false;
		showingDialog = false;
		LeanTween.value(loadingScreen, value=>{
			loadingScreen.GetComponent<RectTransform>().anchoredPosition = value;
		},Vector2.zero, new Vector2(0f,2000f), TWEENDURATION).setEase (LeanTweenType.easeInCirc).setOnComplete(()=>
		{
			loadingScreen.SetActive(false);
			showingLoading = false;
		});
	}

	public void UpdateLoadingScreenText(string status) {
		// Replaces the text only. There is no Arabic shaping or font switch here, unlike
		// ShowLoading.
		loadingText.text = status;
	}

	public void ShowNativeAd(NativeContentAd nativeContentAd)
	{
		Debug.Log("ShowNativeAd " + (nativeContentAd == null));

		// A null ad does nothing beyond the log, and the ad panel keeps whatever state it had.
		if (nativeContentAd != null) {
			nativeAdPanel.SetActive (true);

			// Each Register call binds one widget to an ad asset. Content is copied in only when
			// it returns true; otherwise the widget keeps its earlier content.
			if (nativeContentAd.RegisterHeadlineTextGameObject(nativeAdHeaderText.gameObject)) {
				nativeAdHeaderText.text = nativeContentAd.GetHeadlineText();
			}

			if (nativeContentAd.RegisterBodyTextGameObject(nativeAdBodyText.gameObject)) {
				nativeAdBodyText.text = nativeContentAd.GetBodyText();
			}

			Debug.Log ("nativeAdBodyText.text " + nativeAdBodyText.text);
			Debug.Log ("nativeAdHeaderText.text " + nativeAdHeaderText.text);

			if (nativeContentAd.RegisterAdChoicesLogoGameObject(nativeAdAdChoiceIcon.gameObject)) {
				Texture2D adChoiceTexture = nativeContentAd.GetAdChoicesLogoTexture();

				Debug.Log ("ShowNativeAd GetAdChoicesLogoTexture is null ? " + (adChoiceTexture == null));

				if (adChoiceTexture != null) {
					nativeAdAdChoiceIcon.sprite = GetSpriteFromTexture(adChoiceTexture);
				}
			}

			if (nativeContentAd.RegisterLogoImageGameObject(nativeAdIcon.gameObject)) {
				Texture2D iconTexture = nativeContentAd.GetLogoTexture();

				Debug.Log ("ShowNativeAd GetLogoTexture  is null ? " + (iconTexture == null));

				if (iconTexture != null) {
					nativeAdIcon.sprite = GetSpriteFromTexture(iconTexture);
				}
			}

			// The call-to-action is bound to the background button, and its text is only logged,
			// never displayed.
			if (nativeContentAd.RegisterCallToActionTextGameObject(nativeAdBG.gameObject)) {
				Debug.Log ("ShowNativeAd GetCallToActionText " + nativeContentAd.GetCallToActionText ());
			}
		}
	}
	private Sprite GetSpriteFromTexture(Texture2D texture) {
		if (texture != null) {
			// Uses the whole texture with a centred pivot at 100 pixels per unit, so a 64×64
			// texture gives a sprite 0.64 units wide.
			return Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f), 100);
		}
		Debug.Log ("GetSpriteFromTexture Texture is null");
		return null;
	}

	public void HideNativeAd() {
		// Hides only the panel here. The ad itself is hidden separately through AdsManager.
		nativeAdPanel.SetActive(false);
	}

}
