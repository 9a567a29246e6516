using UnityEngine;
using UnityEngine.SceneManagement;
using Photon.Pun;

/// <summary>
/// The connection to the Photon game server: broadcasts the ping every second while connected.
/// </summary>
public class PhotonManager : MonoBehaviour {
	public static PhotonManager instance;
	public delegate void PhotonPingBroadcast(int ping);
	public static event PhotonPingBroadcast onPhotonPingBroadcastEvent;

	bool loadMenuOnDisconnect;

	void Awake() {
		instance = this;
	}

	void Start() {
		Invoke("BroadcastPing", 1f);
	}

	void Update() {
		if (loadMenuOnDisconnect && !PhotonNetwork.connected) {
			loadMenuOnDisconnect = false;
			SceneManager.LoadSceneAsync(0);
		}
	}

	void BroadcastPing() {
		if (!PhotonNetwork.connected) return;
		if (onPhotonPingBroadcastEvent != null) onPhotonPingBroadcastEvent(PhotonNetwork.GetPing());
		Invoke("BroadcastPing", 1f);
	}

	/// <summary>
	/// Stops the ping; with loadMenu the menu scene loads once the server has let go.
	/// </summary>
	public void DisconnectFromPhoton(bool loadMenu) {
		CancelInvoke();
		loadMenuOnDisconnect = loadMenu;
		PhotonNetwork.Disconnect();
	}
}
