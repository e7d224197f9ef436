using UnityEngine;

namespace Paladin.GUI {
	// A GUITexture used as a button; Utility's checks colour it.
	public class CustomButton {
		public GUITexture texture;
		internal bool isFocused;	// the pointer was over it at the last focus check

		public CustomButton(GUITexture texture) { this.texture = texture; }

		public void reset(Color color) {
			texture.color = color;
			isFocused = false;
		}
	}
}
