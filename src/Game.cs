using SA.GoogleDoc;

public static class Game {
	public static UIState uiState;

	/// <summary>
	/// The key's text in the current language, from the localization sheet.
	/// </summary>
	public static string GetLocTxt(LKeys key) {
		return Localization.Get(key.ToString());
	}
}
