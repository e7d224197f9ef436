using UnityEngine;

namespace Paladin.Util {
	// The native screen size, and the scale of the current screen against the 960x640 layouts.
	public static class ScreenParameter {
		private static int nativeWidth = 0, nativeHeight = 0;

		public static void updateNativeScreen() {
			nativeWidth = Screen.width;
			nativeHeight = Screen.height;
		}

		// Recorded on first use when no scene has recorded it yet.
		public static int getNativeScreenHeight() {
			if (nativeHeight == 0) updateNativeScreen();
			return nativeHeight;
		}

		public static float getCurrentScaleX() { return Screen.width / 960f; }
	}
}
