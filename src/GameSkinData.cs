using TMPro;

/// <summary>
/// The game's look; uiSkin is the skin in use.
/// </summary>
public class GameSkinData {
	public static GameSkinData uiSkin;
	public UISkinData currentUIData;
}

public class UISkinData {
	public TMP_FontAsset arabicFontAsset;
}
