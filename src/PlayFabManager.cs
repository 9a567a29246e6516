using UnityEngine;

/// <summary>
/// The player's account data from the game's backend.
/// </summary>
public class PlayFabManager : MonoBehaviour {
	public static PlayFabManager instance;
	public Currency currency = new Currency();

	void Awake() {
		instance = this;
	}
}
