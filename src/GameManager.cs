/*
 * Stores itself in the static instance field on Awake; nothing more.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;
	public GameSceneUIController gameSceneUIController;

	void Awake() {
		instance = this;
	}
}
