using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using GartarenUiFramework;
using TMPro;
using Photon.Pun;

/// <summary>
/// Does the engine's part for the table scene: builds the scene and the Dialog prefab with every
/// field set as the inspector sets it, and lets frames pass with the player's taps and back key.
/// </summary>
public static class Scene {
	public const float FrameTime = 1f / 60f;
	static UITextStyle labelStyle;

	/// <summary>
	/// Destroys the previous scene's objects, then builds this one inactive and activates it.
	/// </summary>
	public static void Load() {
		foreach (GameObject old in GameObject.all.Where(g => g.transform.parent == null).ToList()) UnityEngine.Object.Destroy(old);
		PhotonNetwork.connected = true;
		labelStyle = new UITextStyle { currentStyle = new UIStyle { uiFontAsset = new TMP_FontAsset { name = "Default" } } };
		GameSkinData.uiSkin = new GameSkinData { currentUIData = new UISkinData { arabicFontAsset = new TMP_FontAsset { name = "Arabic" } } };
		var root = new GameObject("Scene");
		root.SetActive(false);

		GameObject managers = Add("Managers", root);
		managers.AddComponent<GameManager>();
		var sound = managers.AddComponent<SoundManager>();
		sound.musicSource = Add("MusicSource", managers).AddComponent<AudioSource>();
		sound.fxSource = Add("EffectsSource", managers).AddComponent<AudioSource>();
		sound.clips = Enum.GetNames(typeof(AudioClips)).Select(n => new AudioClip { name = n }).ToArray();
		managers.AddComponent<AdsManager>();
		managers.AddComponent<PhotonManager>();
		managers.AddComponent<PlayFabManager>().currency.totalChips = 5000;
		managers.AddComponent<FacebookManager>().shareLink = "https://example.com/table";
		managers.AddComponent<AchievementsManager>();

		GameObject canvas = Add("Canvas", root);
		canvas.AddComponent<Canvas>();
		var ui = canvas.AddComponent<GameSceneUIController>();
		GameObject gameplay = Add("GameplayScreen", canvas);
		ui.gamePlayScreenCoinsLabel = AddLabel("CoinsLabel", gameplay);
		ui.pingLabel = AddLabel("PingLabel", gameplay);
		AddButton("Pause", gameplay, ui.TogglePauseScreen);
		GameObject chat = AddImage("ChatPopup", canvas, false).gameObject;
		ui.uiChatPopup = chat.AddComponent<UIChatPopup>();
		AddButton("Chat", gameplay, () => chat.SetActive(true));

		GameObject pause = Add("PauseScreen", canvas, false);
		AddButton("Resume", pause, ui.TogglePauseScreen);
		ui.toggleMusicTickMark = AddImage("MusicTickMark", AddButton("Music", pause, ui.ToggleMusic)).gameObject;
		ui.toggleSFXTickMark = AddImage("SFXTickMark", AddButton("SFX", pause, ui.ToggleSFX)).gameObject;
		AddButton("Quit", pause, ui.QuitGame);
		AddButton("Share", pause, ui.ShareGame);
		AddButton("Menu", pause, ui.ContinueToMenu);
		AddButton("Rules", pause, ui.ShowGameRulesWindow);
		AddButton("HowToPlay", pause, ui.ShowHowToPlayWindow);
		ui.screens = new[] { gameplay, pause };
		ui.windows = new[] { AddImage("GameRulesWindow", canvas, false).gameObject, AddImage("HowToPlayWindow", canvas, false).gameObject };

		ui.holdemBuyInPanel = Add("HoldemBuyIn", canvas, false).AddComponent<UIHoldemBuyIn>();
		ui.sitAndGoBuyInPanel = Add("SitAndGoBuyIn", canvas, false).AddComponent<UISitAndGoBuyIn>();
		ui.shootOutBuyInPanel = Add("ShootOutBuyIn", canvas, false).AddComponent<UIShootOutBuyIn>();
		Add("DialogBox", canvas).AddComponent<DialogBox>().prefab = DialogPrefab();
		root.SetActive(true);
	}

	/// <summary>
	/// The prefab, kept under an inactive holder so that it never wakes.
	/// </summary>
	static GameObject DialogPrefab() {
		var holder = new GameObject("Prefabs");
		holder.SetActive(false);
		GameObject prefab = Add("Dialog", holder);
		var dialog = prefab.AddComponent<Dialog>();
		GameObject panel = dialog.dialogPanel = Add("DialogPanel", prefab, false);
		dialog.title = AddLabel("Title", panel);
		dialog.body = AddLabel("Body", panel);
		dialog.okButton = AddDialogButton("OK", panel, out dialog.okButtonText);
		dialog.yesButton = AddDialogButton("Yes", panel, out dialog.yesButtonText);
		dialog.noButton = AddDialogButton("No", panel, out dialog.noButtonText);
		dialog.loadingScreen = Add("LoadingScreen", prefab, false);
		dialog.loadingText = AddLabel("LoadingText", dialog.loadingScreen);
		GameObject ad = dialog.nativeAdPanel = Add("NativeAd", prefab, false);
		dialog.nativeAdBG = AddButton("NativeAdBG", ad, () => { }).GetComponent<Button>();
		dialog.nativeAdIcon = AddImage("NativeAdIcon", ad);
		dialog.nativeAdHeaderText = AddLabel("NativeAdHeadline", ad);
		dialog.nativeAdBodyText = AddLabel("NativeAdBody", ad);
		dialog.nativeAdAdChoiceIcon = AddImage("NativeAdChoices", ad);
		return prefab;
	}

	static GameObject Add(string name, GameObject parent, bool active = true) {
		var g = new GameObject(name);
		g.SetActive(active);
		g.transform.SetParent(parent.transform);
		return g;
	}

	static TextMeshProUGUI AddLabel(string name, GameObject parent) {
		GameObject g = Add(name, parent);
		g.AddComponent<UIText>().style = labelStyle;
		return g.AddComponent<TextMeshProUGUI>();
	}

	static Image AddImage(string name, GameObject parent, bool active = true) {
		return Add(name, parent, active).AddComponent<Image>();
	}

	/// <summary>
	/// A button with its image, calling onTap when tapped, as the scene's button wiring does.
	/// </summary>
	static GameObject AddButton(string name, GameObject parent, UnityAction onTap) {
		GameObject g = AddImage(name, parent).gameObject;
		g.AddComponent<Button>().onClick.AddListener(onTap);
		return g;
	}

	static UIButton AddDialogButton(string name, GameObject panel, out TextMeshProUGUI label) {
		GameObject g = AddImage(name, panel, false).gameObject;
		label = AddLabel(name + "Text", g);
		return g.AddComponent<UIButton>();
	}

	public static void Wait(float seconds) {
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) MonoBehaviour.Frame(FrameTime);
	}

	/// <summary>
	/// The device's back key, down for one frame.
	/// </summary>
	public static void Back() {
		MonoBehaviour.Frame(FrameTime, KeyCode.Escape);
	}

	/// <summary>
	/// The visible object of that name, or null.
	/// </summary>
	public static GameObject Find(string name) {
		return GameObject.all.Find(g => g.name == name && g.activeInHierarchy);
	}

	/// <summary>
	/// Taps the visible button of that name; false when there is none.
	/// </summary>
	public static bool Tap(string name) {
		GameObject g = GameObject.all.Find(o => o.name == name && o.activeInHierarchy && (o.GetComponent<Button>() != null || o.GetComponent<UIButton>() != null));
		if (g == null) return false;
		g.GetComponent<Button>()?.onClick.Invoke();
		g.GetComponent<UIButton>()?.onButtonPress.Invoke();
		return true;
	}

	/// <summary>
	/// Each visible label with its text, and each visible image by name.
	/// </summary>
	public static string Screen() {
		var lines = new List<string>();
		foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy)) {
			if (g.GetComponent<TextMeshProUGUI>() != null) lines.Add(g.name + ": " + g.GetComponent<TextMeshProUGUI>().text);
			if (g.GetComponent<Image>() != null) lines.Add("[" + g.name + "]");
		}
		return string.Join("\n", lines);
	}
}
