/*
 * Muting is set on the music source at Awake and again on each toggle, while effects read their
 * flag afresh at every play.
 */
using UnityEngine;

/// <summary>
/// Plays the game's effects and music as the player's preferences allow.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance;

	public AudioSource musicSource;
	public AudioSource fxSource;
	public AudioClip[] clips;

	void Awake() {
		instance = this;
		musicSource.mute = !PreferenceManager.isMusicEnabled;
	}

	public void PlayOneShot(AudioClips clip) {
		// The enum value is the array index, so clips must follow AudioClips order; ButtonTap
		// plays clips[1].
		if (PreferenceManager.isSFXEnabled)
			fxSource.PlayOneShot(clips[(int)clip]);
	}

	public void ToggleMusic() {
		PreferenceManager.isMusicEnabled = !PreferenceManager.isMusicEnabled;
		musicSource.mute = !PreferenceManager.isMusicEnabled;
	}

	public void ToggleFX() {
		PreferenceManager.isSFXEnabled = !PreferenceManager.isSFXEnabled;
	}
}
