using UnityEngine;

/// <summary>
/// The table's chat popup, open while its game object is active.
/// </summary>
public class UIChatPopup : MonoBehaviour {
	public bool showingChatPopUp {
		get { return gameObject.activeSelf; }
	}

	public void CloseChatPopUp() {
		gameObject.SetActive(false);
	}
}
