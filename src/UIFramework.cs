using UnityEngine;
using UnityEngine.Events;
using TMPro;

namespace GartarenUiFramework {
	/// <summary>
	/// A tap fires onButtonPress.
	/// </summary>
	public class UIButton : MonoBehaviour {
		public UnityEvent onButtonPress = new UnityEvent();
	}

	/// <summary>
	/// The style of a label, shared by the labels that look alike.
	/// </summary>
	public class UIText : MonoBehaviour {
		public UITextStyle style;
	}

	public class UITextStyle {
		public UIStyle currentStyle;
	}

	public class UIStyle {
		public TMP_FontAsset uiFontAsset;
	}
}
