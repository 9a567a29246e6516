// Stand-in for the TextMesh Pro text renderer: a label keeps its text and font; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro {
	/// <summary>
	/// A blank placeholder font.
	/// </summary>
	public class TMP_FontAsset : Object { }

	public class TextMeshProUGUI : MonoBehaviour {
		public string text = "";
		public TMP_FontAsset font;
		public void Rebuild(CanvasUpdate update) { }
	}
}
