using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs. Music and effects are on until turned off.
/// </summary>
public static class PreferenceManager {
	public static bool isMusicEnabled {
		get { return PlayerPrefs.GetInt("music", 1) == 1; }
		set { PlayerPrefs.SetInt("music", value ? 1 : 0); }
	}

	public static bool isSFXEnabled {
		get { return PlayerPrefs.GetInt("sfx", 1) == 1; }
		set { PlayerPrefs.SetInt("sfx", value ? 1 : 0); }
	}
}
