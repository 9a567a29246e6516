// Stand-in for the Unity engine's UI modules (UnityEngine.Events, UnityEngine.UI) and its scene
// manager (UnityEngine.SceneManagement). Nothing is drawn; only this scene exists.
namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		UnityAction calls;
		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}
}

namespace UnityEngine.UI {
	public enum CanvasUpdate { MaxUpdateValue }

	public class Button : MonoBehaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Says which scene was asked for; there is no other scene to load.
		/// </summary>
		public static void LoadSceneAsync(int sceneBuildIndex) {
			Debug.Log("LoadSceneAsync " + sceneBuildIndex);
		}
	}
}
