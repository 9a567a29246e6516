/*
 * Runs the in-game HUD and pause menu. It keeps the chip count and ping label current from events,
 * routes the back key, toggles pause and audio settings, and offers quit, share and menu actions.
 * Event handlers are attached in OnEnable and removed in OnDisable, so they run only while the
 * object is enabled. When the back key is handled, DialogBox state takes priority over windows and
 * pause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GartarenUiFramework;
using TMPro;
using GoogleMobileAds.Api;

public class GameSceneUIController : UIController {

	[Header("Gameplay Screen")]
	public TextMeshProUGUI 		gamePlayScreenCoinsLabel;
	public TextMeshProUGUI 		pingLabel;
	public UIChatPopup 			uiChatPopup;

	public UIHoldemBuyIn		holdemBuyInPanel;
	public UISitAndGoBuyIn		sitAndGoBuyInPanel;
	public UIShootOutBuyIn		shootOutBuyInPanel;

	[Header("Pause Screen")]
	public GameObject	 		toggleMusicTickMark;
	public GameObject	 		toggleSFXTickMark;


	/// <summary>
	/// Starts false and is flipped only by TogglePauseScreen.
	/// </summary>
	bool gamePaused;

	void OnEnable() {
		// add callback when player coins updated
		Currency.OnPlayerChipsUpdatedEvent += OnPlayerCoinsUpdated;

		PhotonManager.onPhotonPingBroadcastEvent += OnPhotonPingBroadcast;
	}

	void OnDisable() {
		// remove callback when player coins updated
		Currency.OnPlayerChipsUpdatedEvent -= OnPlayerCoinsUpdated;

		PhotonManager.onPhotonPingBroadcastEvent -= OnPhotonPingBroadcast;
	}

	void OnDestroy () {
		CancelInvoke ();
	}

	public override void InitApp()
	{
		base.InitApp();
		// Registers this controller with GameManager and seeds the label with the current total.
		GameManager.instance.gameSceneUIController = this;
		gamePlayScreenCoinsLabel.text = PlayFabManager.instance.currency.totalChips.ToString();
	}

	public override void HandleBack() {
		base.HandleBack ();
		Debug.Log ("HandleBack " + Game.uiState);
		// Back-key precedence: a loading screen absorbs the key, then an open dialog is closed,
		// then open windows, and only otherwise does pause toggle.
		if(DialogBox.showingLoadingScreen)
        {
			return;
        }
		else if(DialogBox.showingDialog)
        {
			Debug.Log("Showing Dialog");
			// Closing from the back key counts as answering No.
			DialogBox.CloseDialog();
		}
		else if(IsAnyWindowOpen())
        {
			HideAllWindows();
		} 
		else
        {
			TogglePauseScreen();
		}
	}

	public void TogglePauseScreen()
	{
		// An open chat popup absorbs the toggle, and pause state stays unchanged.
		if (uiChatPopup.showingChatPopUp) {
			uiChatPopup.CloseChatPopUp ();
		} else {
			gamePaused = !gamePaused;

			if (gamePaused) {
				// Tick marks are refreshed from saved preferences each time the pause screen
				// opens.
				toggleMusicTickMark.SetActive (PreferenceManager.isMusicEnabled);
				toggleSFXTickMark.SetActive (PreferenceManager.isSFXEnabled);
			}

			ShowScreen (gamePaused ? UIState.PauseScreen : UIState.GameplayScreen);
		}
	}

	void OnPlayerCoinsUpdated(int prevBalance, int curBalance) {
		// Counts from the old balance to the new one over 1 s after a 0.1 s delay, truncating to
		// whole chips. From 100 to 250, easeOutCubic at half time gives 0.875, and 100 + 0.875 ×
		// 150 = 231.25, so the label shows 231.
		LeanTween.value(gameObject, val => {
			gamePlayScreenCoinsLabel.text = ((int)val).ToString();
		}, prevBalance, curBalance, 1f).setEase(LeanTweenType.easeOutCubic).setDelay(0.1f).setLoopType(LeanTweenType.once);
	}

	void OnPhotonPingBroadcast(int ping)
	{
		// Produces the localised ping word followed by, for example, ": 42ms".
		pingLabel.text = Game.GetLocTxt(LKeys.PING) + ": " + ping + "ms";
	}

	public void QuitGame()
	{
		DialogBox.Show(
			Game.GetLocTxt( LKeys.QUIT ),
			Game.GetLocTxt( LKeys.QUITCONFIRMATION ),
			Game.GetLocTxt( LKeys.QUIT ),
			Game.GetLocTxt( LKeys.CANCEL ),
			(bool quit) => {
			// Cancel does nothing. On quit, the loading screen can open here because the dialog's
			// state is cleared before this callback runs.
			if(quit )
			{
				DialogBox.ShowLoadingScreen(Game.GetLocTxt( LKeys.PLEASEWAIT ));
				PhotonManager.instance.DisconnectFromPhoton(true);
			}
		});
		
	}

	public void ToggleMusic()
	{

		SoundManager.instance.ToggleMusic();
		// The tick mark is read back from preferences after the toggle, not inverted locally.
		toggleMusicTickMark.SetActive (PreferenceManager.isMusicEnabled);

	}

	public void ToggleSFX()
	{
        SoundManager.instance.ToggleFX();
		toggleSFXTickMark.SetActive (PreferenceManager.isSFXEnabled);
	}

	public void RetryGame()
	{
	}

	public void ShareGame()
	{
		FacebookManager.instance.Share(delegate (bool success) 
		{
			// The achievement advances by 1, and only when sharing succeeds.
			if(success)
				AchievementsManager.instance.IncrementAchievement ("shareonfacebook", 1);
		});
	}

	public void ContinueToMenu()
	{
		// Loads the scene at build index 0 asynchronously.
		SceneManager.LoadSceneAsync (0);
	}

	public void ShowGameRulesWindow()
	{
		ShowWindow(WindowType.GameRulesWindow);
	}

	public void ShowHowToPlayWindow()
	{
		ShowWindow(WindowType.HowToPlayWindow);
	}
}
