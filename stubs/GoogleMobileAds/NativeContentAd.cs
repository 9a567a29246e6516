// Stand-in for the Google Mobile Ads SDK's native content ads: every request is filled with one
// test ad on the next frame, as the ad network answers later.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class NativeContentAd {
		/// <summary>
		/// Requests an ad; onAdLoaded gets it on the next frame.
		/// </summary>
		public static void Load(Action<NativeContentAd> onAdLoaded) {
			new GameObject("~AdRequest").AddComponent<AdResponse>().onAdLoaded = onAdLoaded;
		}

		public bool RegisterHeadlineTextGameObject(GameObject gameObject) { return true; }
		public bool RegisterBodyTextGameObject(GameObject gameObject) { return true; }
		public bool RegisterAdChoicesLogoGameObject(GameObject gameObject) { return true; }
		public bool RegisterLogoImageGameObject(GameObject gameObject) { return true; }
		public bool RegisterCallToActionTextGameObject(GameObject gameObject) { return true; }

		public string GetHeadlineText() { return "Test Ad"; }
		public string GetBodyText() { return "This is a test native ad."; }
		public string GetCallToActionText() { return "Install"; }
		public Texture2D GetAdChoicesLogoTexture() { return new Texture2D(16, 16); }
		public Texture2D GetLogoTexture() { return new Texture2D(64, 64); }
	}

	class AdResponse : MonoBehaviour {
		internal Action<NativeContentAd> onAdLoaded;

		void Update() {
			Destroy(gameObject);
			onAdLoaded(new NativeContentAd());
		}
	}
}
