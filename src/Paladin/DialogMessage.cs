using UnityEngine;

namespace Paladin.GUI {
	// A dialog's message text and its recipient, shown as a GUIText under the dialog's transform.
	public class DialogMessage {
		public string to = string.Empty;
		private GUIText message;

		public void Init(Font font, Transform parent) {
			GameObject obj = new GameObject("DialogMessage");
			obj.transform.position = parent.position;
			obj.transform.parent = parent;
			message = obj.AddComponent<GUIText>();
			message.font = font;
			message.text = string.Empty;
		}

		public void setTo(string text) { to = text; }

		public void setText(string text) { message.text = text; }

		// The dialog holds no buttons of its own (the close button is the caller's): nothing is clicked.
		public bool onButtonClicked_check() { return false; }
	}
}
