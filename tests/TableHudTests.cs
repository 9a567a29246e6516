/*
 * Plays the table HUD through taps, the back key and timed waits on a freshly loaded scene. It
 * checks labels, Photon's connection and ping, the sound preferences, SoundManager's sources and
 * the Play Games achievement steps. Scene requests are checked by redirecting Console output,
 * because SceneManager.LoadSceneAsync reports the requested index through Debug.Log. The tests
 * rely on that output reaching standard output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Facebook.Unity;
using GooglePlayGames;
using Photon.Pun;
using Xunit;

/// <summary>
/// The table HUD's jobs, through the player's taps, back key and frames on a freshly loaded scene.
/// </summary>
public class TableHudTests {
	/// <summary>
	/// Throws NullReferenceException when the label is missing, because Label returns null.
	/// </summary>
	static string Text(string name) {
		return DialogTests.Label(name).text;
	}

	/// <summary>
	/// Swaps standard output for a fresh writer, so the returned text holds only what is logged
	/// after this call.
	/// </summary>
	static StringWriter CaptureLog() {
		var log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	/// <summary>
	/// The label starts at 5000. After the total is raised to 6000, the label counts upward: at 0.5
	/// s it reads strictly between the two values, and by 1.2 s it reads 6000.
	/// </summary>
	[Fact]
	public void BalanceShowsTheTotalAndCountsUpToANewOne() {
		Scene.Load();
		Scene.Wait(0.1f);
		Assert.Equal("5000", Text("CoinsLabel"));
		PlayFabManager.instance.currency.totalChips = 6000;
		Scene.Wait(0.5f);
		Assert.InRange(int.Parse(Text("CoinsLabel")), 5001, 5999);
		Scene.Wait(0.7f);
		Assert.Equal("6000", Text("CoinsLabel"));
	}

	[Fact]
	public void PingShowsWhatPhotonMeasured() {
		Scene.Load();
		PhotonNetwork.ping = 87;
		Scene.Wait(1.1f);
		Assert.Equal("Ping: 87ms", Text("PingLabel"));
	}

	/// <summary>
	/// While the loading screen is up, Back does nothing and opens no pause screen.
	/// </summary>
	[Fact]
	public void BackKeyIsSwallowedByLoadingThenClosesADialogThenTogglesPauseOrClosesTheChat() {
		Scene.Load();
		Scene.Wait(0.1f);
		DialogBox.ShowLoadingScreen("Joining");
		Scene.Wait(0.6f);
		Scene.Back();
		Assert.True(DialogBox.showingLoadingScreen);
		Assert.Null(Scene.Find("PauseScreen"));
		DialogBox.HideLoadingScreen();

		bool? answer = null;
		// Back answers the dialog with false. The callback opens a second dialog, which then shows
		// instead of the pause screen.
		DialogBox.Show("Alert", "Hello", "OK", yes => { answer = yes; DialogBox.Show("Next", "Hello", "OK", null); });
		Scene.Wait(0.6f);
		Scene.Back();
		Scene.Wait(0.6f);
		Assert.False(answer);
		Assert.Equal("NEXT", Text("Title"));
		Assert.Null(Scene.Find("PauseScreen"));
		Scene.Back();
		Scene.Wait(0.6f);

		// With no dialog open, Back toggles pause, and the gameplay screen is hidden while paused.
		Scene.Back();
		Assert.NotNull(Scene.Find("PauseScreen"));
		Assert.Null(Scene.Find("GameplayScreen"));
		Scene.Back();
		Assert.Null(Scene.Find("PauseScreen"));

		// With the chat open, Back closes only the chat and does not open pause.
		Scene.Tap("Chat");
		Assert.NotNull(Scene.Find("ChatPopup"));
		Scene.Back();
		Assert.Null(Scene.Find("ChatPopup"));
		Assert.Null(Scene.Find("PauseScreen"));
	}

	[Fact]
	public void PauseScreenTicksFollowThePreferencesAndTheTogglesFlipTheSound() {
		// Both preferences are set before the load, so both tick marks start out shown.
		PreferenceManager.isMusicEnabled = PreferenceManager.isSFXEnabled = true;
		Scene.Load();
		Scene.Wait(0.1f);
		Scene.Tap("Pause");
		Assert.NotNull(Scene.Find("MusicTickMark"));
		Assert.NotNull(Scene.Find("SFXTickMark"));

		Scene.Tap("Music");
		Assert.False(PreferenceManager.isMusicEnabled);
		Assert.True(SoundManager.instance.musicSource.mute);
		Assert.Null(Scene.Find("MusicTickMark"));
		Scene.Tap("SFX");
		Assert.False(PreferenceManager.isSFXEnabled);
		Assert.Null(Scene.Find("SFXTickMark"));
		// With SFX off, tapping Quit plays no one-shot. Re-enabling the sound below makes Quit
		// play one again and unmutes the music.
		int played = SoundManager.instance.fxSource.oneShotsPlayed;
		Scene.Tap("Quit");
		Assert.Equal(played, SoundManager.instance.fxSource.oneShotsPlayed);
		Scene.Tap("No");
		Scene.Wait(0.6f);

		Scene.Tap("Resume");
		Scene.Tap("Pause");
		Assert.Null(Scene.Find("MusicTickMark"));
		Scene.Tap("Music");
		Scene.Tap("SFX");
		Assert.False(SoundManager.instance.musicSource.mute);
		Scene.Tap("Quit");
		Assert.True(SoundManager.instance.fxSource.oneShotsPlayed > played);
	}

	/// <summary>
	/// Cancel keeps the pause screen and the Photon connection.
	/// </summary>
	[Fact]
	public void QuitAsksFirstThenWaitsDisconnectsAndAsksForTheMenu() {
		Scene.Load();
		Scene.Wait(0.1f);
		Scene.Tap("Pause");
		Scene.Tap("Quit");
		Scene.Wait(0.6f);
		Assert.Equal("QUIT", Text("Title"));
		Assert.Equal("Are you sure you want to leave the table?", Text("Body"));
		Assert.Equal("Quit", Text("YesText"));
		Assert.Equal("Cancel", Text("NoText"));
		Scene.Tap("No");
		Scene.Wait(0.6f);
		Assert.Null(Scene.Find("DialogPanel"));
		Assert.NotNull(Scene.Find("PauseScreen"));
		Assert.True(PhotonNetwork.connected);

		Scene.Tap("Quit");
		Scene.Wait(0.6f);
		// The log is captured just before Yes, so the scene request seen is the one made by
		// quitting.
		StringWriter log = CaptureLog();
		Scene.Tap("Yes");
		Scene.Wait(0.6f);
		Assert.Equal("Please wait...", Text("LoadingText"));
		Assert.False(PhotonNetwork.connected);
		Assert.Contains("LoadSceneAsync 0", log.ToString());
		// After the quit, the ping label no longer updates: it keeps its old text two seconds
		// after the ping changes to 300.
		TMPro.TextMeshProUGUI pingLabel = GameManager.instance.gameSceneUIController.pingLabel;
		string ping = pingLabel.text;
		PhotonNetwork.ping = 300;
		Scene.Wait(2f);
		Assert.Equal(ping, pingLabel.text);
	}

	[Fact]
	public void ShareAddsAnAchievementStepOnlyWhenItWentThrough() {
		Scene.Load();
		Scene.Wait(0.1f);
		Dictionary<string, int> steps = PlayGamesPlatform.Instance.steps;
		int before = steps.GetValueOrDefault("shareonfacebook");
		Scene.Tap("Pause");
		Scene.Tap("Share");
		Assert.Equal(before + 1, steps["shareonfacebook"]);
		// Cancelled shares add no step. The flag is reset in finally so later tests can share
		// normally.
		FB.cancelShares = true;
		try {
			Scene.Tap("Share");
		} finally {
			FB.cancelShares = false;
		}
		Assert.Equal(before + 1, steps["shareonfacebook"]);
	}

	[Fact]
	public void MenuAsksForTheMenuScene() {
		Scene.Load();
		Scene.Wait(0.1f);
		Scene.Tap("Pause");
		StringWriter log = CaptureLog();
		Scene.Tap("Menu");
		Assert.Contains("LoadSceneAsync 0", log.ToString());
	}

	/// <summary>
	/// Back closes each info window and leaves the pause screen open.
	/// </summary>
	[Fact]
	public void RulesAndHowToPlayOpenTheirWindowsAndTheBackKeyClosesThem() {
		Scene.Load();
		Scene.Wait(0.1f);
		Scene.Tap("Pause");
		Scene.Tap("Rules");
		Assert.NotNull(Scene.Find("GameRulesWindow"));
		Scene.Back();
		Assert.Null(Scene.Find("GameRulesWindow"));
		Assert.NotNull(Scene.Find("PauseScreen"));
		Scene.Tap("HowToPlay");
		Assert.NotNull(Scene.Find("HowToPlayWindow"));
		Scene.Back();
		Assert.Null(Scene.Find("HowToPlayWindow"));
	}
}
