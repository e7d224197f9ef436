using UnityEngine;
using Paladin.Util;

// The pad's input: in use once an arrow or X is pressed, until the screen is touched or clicked.
public class XperiaPlayInput : MonoBehaviour {
	private bool keyboard = false;

	// The device is an Xperia Play (R800 models; SO-01D in Japan).
	public bool isSEXplay {
		get {
			string model = SystemInfo.deviceModel ?? string.Empty;
			return model.Contains("R800") || model.Contains("SO-01D");
		}
	}

	public bool GetKeyboardState() {
		if (Utility.onXBtn_check() || Utility.onUpArrow_check() || Utility.onDownArrow_check() ||
				Utility.onLeftArrow_check() || Utility.onRightArrow_check())
			keyboard = true;
		else if (Input.touchCount > 0 || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
			keyboard = false;
		return keyboard;
	}
}
