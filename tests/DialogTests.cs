/*
 * Drives the dialog box and loading screen through DialogBox's static calls, then checks the
 * labels it builds, found by object name, along with the callback answers and the showingDialog
 * and showingLoadingScreen flags. Each test reloads the scene first and moves time forward with
 * Scene.Wait, so results are read only after the slide animations finish. The assembly attribute
 * keeps tests from running in parallel, because DialogBox and Localization keep their state in
 * static members.
 */
using System.Collections.Generic;
using ArabicSupport;
using GoogleMobileAds.Api;
using SA.GoogleDoc;
using TMPro;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The dialog's jobs, called through DialogBox as the game calls it, on a freshly loaded scene.
/// </summary>
public class DialogTests {
	/// <summary>
	/// Returns null, not an exception, when no object of that name exists, so tests can use it to
	/// assert that something is gone.
	/// </summary>
	public static TextMeshProUGUI Label(string name) {
		return Scene.Find(name)?.GetComponent<TextMeshProUGUI>();
	}

	/// <summary>
	/// Titles come out upper-cased. The OK callback fires only after the panel slides away: at 0.3
	/// s there is still no answer and the panel sits above y = 100, while at 0.6 s the answer is
	/// true and the panel is destroyed.
	/// </summary>
	[Fact]
	public void MessageShowsItsTextsAndOkSlidesOutBeforeCallingBackTrue() {
		Scene.Load();
		bool? answer = null;
		DialogBox.Show("Welcome", "Take a seat.", "OK", yes => answer = yes);
		Scene.Wait(0.6f);
		Assert.Equal("WELCOME", Label("Title").text);
		Assert.Equal("Take a seat.", Label("Body").text);
		Assert.Equal("OK", Label("OKText").text);
		Assert.Null(Scene.Find("Yes"));
		Assert.Null(Scene.Find("No"));

		Assert.True(Scene.Tap("OK"));
		Scene.Wait(0.3f);
		Assert.Null(answer);
		Assert.True(Scene.Find("DialogPanel").GetComponent<UnityEngine.RectTransform>().anchoredPosition.y > 100f);
		Scene.Wait(0.3f);
		Assert.True(answer);
		Assert.False(DialogBox.showingDialog);
		Assert.Null(Scene.Find("DialogPanel"));
	}

	/// <summary>
	/// An auto-close dialog shows no button and holds back its callback for the whole 1 s delay, so
	/// at 0.9 s the answer is still null.
	/// </summary>
	[Fact]
	public void AutoCloseShowsNoButtonAndClosesAfterTheDelay() {
		Scene.Load();
		bool? answer = null;
		DialogBox.Show("Saved", "Done.", "OK", yes => answer = yes, autoClose: true, closeDelay: 1f);
		Scene.Wait(0.9f);
		Assert.Equal("Done.", Label("Body").text);
		Assert.Null(Scene.Find("OK"));
		Assert.Null(answer);
		Scene.Wait(0.2f);
		DialogBox.CloseDialog();
		Scene.Wait(0.6f);
		Assert.True(answer);
		Assert.False(DialogBox.showingDialog);

		// A loading screen opened over a pending auto-close dialog is still up at 1.6 s, past the
		// dialog's 1 s delay.
		DialogBox.Show("Saved", "Done.", "OK", null, autoClose: true, closeDelay: 1f);
		DialogBox.ShowLoadingScreen("Joining");
		Scene.Wait(1.6f);
		Assert.True(DialogBox.showingLoadingScreen);
		DialogBox.HideLoadingScreen();
		// After an auto-close dialog is closed by hand, a confirm shown later stays open through a
		// full second, so the earlier delay does not close it.
		DialogBox.Show("Saved", "Done.", "OK", null, autoClose: true, closeDelay: 1f);
		DialogBox.CloseDialog();
		Scene.Wait(0.6f);
		DialogBox.Show("Leave", "Sure?", "Yes", "No", null);
		Scene.Wait(1f);
		Assert.True(DialogBox.showingDialog);
	}

	/// <summary>
	/// The second Show comes while the confirm is open and is dropped: its callback never adds to
	/// the list, and the title stays LEAVE.
	/// </summary>
	[Fact]
	public void ConfirmAnswersYesAndNoAndDropsADialogShownOverIt() {
		Scene.Load();
		var answers = new List<bool>();
		DialogBox.Show("Leave", "Sure?", "Yes", "No", answers.Add);
		DialogBox.Show("Other", "Dropped", "OK", yes => answers.Add(yes), autoClose: true);
		Scene.Wait(0.6f);
		Assert.Equal("LEAVE", Label("Title").text);
		Assert.Null(Scene.Find("OK"));
		Scene.Tap("Yes");
		Scene.Wait(0.2f);
		// This No tap comes 0.2 s after Yes, while the panel is leaving, and adds no answer. The
		// expected list is true, then false from No, CloseDialog and HideDialog in turn.
		Scene.Tap("No");
		Scene.Wait(0.6f);
		DialogBox.Show("Leave", "Sure?", "Yes", "No", answers.Add);
		Scene.Wait(0.6f);
		Scene.Tap("No");
		Scene.Wait(0.6f);
		DialogBox.Show("Leave", "Sure?", "Yes", "No", answers.Add);
		DialogBox.CloseDialog();
		Scene.Wait(0.6f);
		DialogBox.Show("Leave", "Sure?", "Yes", "No", answers.Add);
		DialogBox.HideDialog();
		Scene.Wait(0.6f);
		Assert.Equal(new[] { true, false, false, false }, answers);
		Assert.False(DialogBox.showingDialog);
	}

	/// <summary>
	/// A second ShowLoadingScreen only changes the text. The flag drops as soon as
	/// HideLoadingScreen is called, but the object is removed only after the slide.
	/// </summary>
	[Fact]
	public void LoadingScreenShowsItsStatusUntilHiddenOrReplacedByADialog() {
		Scene.Load();
		DialogBox.ShowLoadingScreen("Joining");
		Scene.Wait(0.6f);
		Assert.True(DialogBox.showingLoadingScreen);
		Assert.Equal("Joining", Label("LoadingText").text);
		DialogBox.ShowLoadingScreen("Seating");
		Assert.Equal("Seating", Label("LoadingText").text);
		DialogBox.UpdateLoaderText("Dealing");
		Assert.Equal("Dealing", Label("LoadingText").text);
		DialogBox.HideLoadingScreen();
		Assert.False(DialogBox.showingLoadingScreen);
		Scene.Wait(0.6f);
		Assert.Null(Scene.Find("LoadingScreen"));

		// A show that comes right after a hide leaves the screen in place once the animation ends.
		DialogBox.ShowLoadingScreen("Joining");
		DialogBox.HideLoadingScreen();
		DialogBox.ShowLoadingScreen("Joining");
		Scene.Wait(0.6f);
		Assert.NotNull(Scene.Find("LoadingScreen"));
		// Showing a dialog takes the loading screen down.
		DialogBox.Show("Error", "Table full.", "OK", null);
		Scene.Wait(0.6f);
		Assert.False(DialogBox.showingLoadingScreen);
		Assert.Null(Scene.Find("LoadingScreen"));
		Assert.Equal("ERROR", Label("Title").text);
	}

	[Fact]
	public void ArabicTakesTheArabicFontAndShapedTextAndEnglishItsOwnStyle() {
		Scene.Load();
		// The language is restored in finally, so a failure here does not leave Arabic set for
		// later tests, which share this static.
		Localization.CurrentLanguage = LangCode.ar;
		try {
			DialogBox.Show("طاولة vip", "مرحبا", "حسنا", null);
			Scene.Wait(0.6f);
		} finally {
			Localization.CurrentLanguage = LangCode.en;
		}
		// Arabic text is shaped by ArabicFixer.Fix instead of being upper-cased, and the body
		// takes the skin's Arabic font asset.
		Assert.Equal(ArabicFixer.Fix("طاولة vip"), Label("Title").text);
		Assert.Equal(ArabicFixer.Fix("حسنا"), Label("OKText").text);
		Assert.Same(GameSkinData.uiSkin.currentUIData.arabicFontAsset, Label("Body").font);
		Scene.Tap("OK");
		Scene.Wait(0.6f);

		// In English, the body font comes from the UIText component's current style.
		DialogBox.Show("Table vip", "Hello", "OK", null);
		Scene.Wait(0.6f);
		Assert.Equal("TABLE VIP", Label("Title").text);
		Assert.Same(Scene.Find("Body").GetComponent<GartarenUiFramework.UIText>().style.currentStyle.uiFontAsset, Label("Body").font);
	}

	[Fact]
	public void NativeAdFillsThePanelWhenItArrivesAndOkHidesIt() {
		Scene.Load();
		DialogBox.Show("Bonus", "Chips added.", "OK", null, showNativeAd: true);
		Scene.Wait(0.6f);
		// A new NativeContentAd is built for comparison, so this relies on every instance
		// returning the same headline and body. OK removes the ad at once, with no wait.
		var ad = new NativeContentAd();
		Assert.Equal(ad.GetHeadlineText(), Label("NativeAdHeadline").text);
		Assert.Equal(ad.GetBodyText(), Label("NativeAdBody").text);
		Assert.NotNull(Scene.Find("NativeAdIcon").GetComponent<Image>().sprite);
		Scene.Tap("OK");
		Assert.Null(Scene.Find("NativeAd"));
	}
}
