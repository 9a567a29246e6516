using UnityEngine;

/// <summary>
/// Base of a scene's UI: screens and windows, each named after its UIState or WindowType, and the
/// back key.
/// </summary>
public class UIController : MonoBehaviour {
	public GameObject[] screens;
	public GameObject[] windows;

	void Start() {
		InitApp();
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) HandleBack();
	}

	/// <summary>
	/// Runs once, before the first frame.
	/// </summary>
	public virtual void InitApp() {
	}

	public virtual void HandleBack() {
	}

	public void ShowScreen(UIState state) {
		foreach (GameObject screen in screens) screen.SetActive(screen.name == state.ToString());
		Game.uiState = state;
	}

	public void ShowWindow(WindowType type) {
		foreach (GameObject window in windows) {
			if (window.name == type.ToString()) window.SetActive(true);
		}
	}

	public bool IsAnyWindowOpen() {
		foreach (GameObject window in windows) {
			if (window.activeSelf) return true;
		}
		return false;
	}

	public void HideAllWindows() {
		foreach (GameObject window in windows) window.SetActive(false);
	}
}
