using UnityEngine;

namespace Paladin.Util {
	// The button colours every page uses (GUITexture colours: 0.5 grey draws the texture as it is).
	public static class ConstParameter {
		public static readonly Color COLOR_NORMAL = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public static readonly Color COLOR_FOCUSED = new Color(0.75f, 0.75f, 0.75f, 0.5f);
		public static readonly Color COLOR_CLICKED = new Color(0.35f, 0.35f, 0.35f, 0.5f);
		public static readonly Color COLOR_DISABLED = new Color(0.25f, 0.25f, 0.25f, 0.35f);
	}
}
