using System;
using UnityEngine;
using Facebook.Unity;

public class FacebookManager : MonoBehaviour {
	public static FacebookManager instance;
	public string shareLink;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Shares the game's link; callback gets true when the share went through.
	/// </summary>
	public void Share(Action<bool> callback) {
		FB.ShareLink(new Uri(shareLink), result => callback(!result.Cancelled && string.IsNullOrEmpty(result.Error)));
	}
}
