using System.Text;
using UnityEngine;
using Paladin.GUI;

namespace Paladin.Util {
	// Button checks over touch and mouse, pad key checks, and text wrapping.
	public static class Utility {
		// Whether the pointer is over the button this frame: touch 0 in any phase, else the mouse
		// while its button is held or released. Touch comes first so one tap is not counted twice.
		private static bool over(CustomButton button, out bool released) {
			Vector2 pos;
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);
				pos = touch.position;
				released = touch.phase == TouchPhase.Ended;
			} else {
				Vector3 mouse = Input.mousePosition;
				pos = new Vector2(mouse.x, mouse.y);
				released = Input.GetMouseButtonUp(0);
				if (!released && !Input.GetMouseButton(0)) return false;
			}
			GUITexture t = button.texture;
			return t != null && t.enabled && t.gameObject.active && t.HitTest(new Vector3(pos.x, pos.y, 0));
		}

		// True while the pointer is over the button, coloured focused; coloured normal when it leaves.
		public static bool onButtonFocused_check(CustomButton button, Color normal, Color focused) {
			bool released;
			bool on = over(button, out released);
			if (on) button.texture.color = focused;
			else if (button.isFocused && button.texture != null) button.texture.color = normal;
			button.isFocused = on;
			return on;
		}

		// True on the frame the touch ends or the mouse button is released over the button;
		// coloured clicked while pressed, focused on release.
		public static bool onButtonClicked_check(CustomButton button, Color focused, Color clicked) {
			bool released;
			if (!over(button, out released)) return false;
			button.texture.color = released ? focused : clicked;
			return released;
		}

		// The same check; a drag in progress clicks nothing.
		public static bool onButtonClicked_check(CustomButton button, bool isDraging, Color focused, Color clicked) {
			return !isDraging && onButtonClicked_check(button, focused, clicked);
		}

		public static bool onBack_check() { return Input.GetKeyDown(KeyCode.Escape); }
		public static bool onXBtn_check() { return Input.GetKeyDown(KeyCode.JoystickButton0); }
		public static bool onUpArrow_check() { return Input.GetKeyDown(KeyCode.UpArrow); }
		public static bool onDownArrow_check() { return Input.GetKeyDown(KeyCode.DownArrow); }
		public static bool onLeftArrow_check() { return Input.GetKeyDown(KeyCode.LeftArrow); }
		public static bool onRightArrow_check() { return Input.GetKeyDown(KeyCode.RightArrow); }

		// Breaks text into lines of at most charsPerLine characters; byWord breaks at the last space
		// that fits (a longer word is cut), else at exactly charsPerLine.
		public static string lineWrap(string text, int charsPerLine, bool byWord) {
			if (text == null || charsPerLine <= 0) return text;
			StringBuilder sb = new StringBuilder();
			foreach (string line in text.Split('\n')) {
				string rest = line;
				while (rest.Length > charsPerLine) {
					int cut = byWord ? rest.LastIndexOf(' ', charsPerLine) : -1;
					if (cut <= 0) cut = charsPerLine;
					sb.Append(rest.Substring(0, cut).TrimEnd()).Append('\n');
					rest = rest.Substring(cut).TrimStart();
				}
				sb.Append(rest).Append('\n');
			}
			return sb.ToString(0, sb.Length - 1);
		}
	}
}
