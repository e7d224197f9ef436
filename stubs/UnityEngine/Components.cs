// Stand-in for the Unity engine: textures, fonts, materials, renderers, GUI elements, animation and audio
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object { }

	public class Texture2D : Texture {
		/// <summary>
		/// Width and height are ignored; Unity's Texture2D gets that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }

	public class Material : Object {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public void SetTextureScale(string property, Vector2 scale) { }	// nothing is drawn: the scale is not kept
		public Vector2 GetTextureOffset(string property) { return offsets.TryGetValue(property, out Vector2 v) ? v : Vector2.zero; }
	}

	public class Renderer : Component {
		Material _material;
		public bool enabled = true;
		// this renderer's own material
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public class GUIElement : Behaviour {
		public virtual Rect GetScreenRect() { return new Rect(); }
		// whether the screen point is inside GetScreenRect (enabled or not)
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
		// transform.position in viewport units, in pixels
		internal Vector2 ScreenPosition() {
			Vector3 p = transform.position;
			return new Vector2(p.x * Screen.width, p.y * Screen.height);
		}
	}

	public class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public override Rect GetScreenRect() {
			Vector2 p = ScreenPosition();
			return new Rect(pixelInset.x + p.x, pixelInset.y + p.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement {
		Material _material;
		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
		public Font font;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
		// 10 px per character of the longest line, 20 px per line
		public override Rect GetScreenRect() {
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			Vector2 p = ScreenPosition() + pixelOffset;
			return new Rect(p.x, p.y, 10 * longest, 20 * lines.Length);
		}
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public AnimationState this[string name] {
			get {
				// Any name gets a new state, so this never gives null; Unity gives null for a name
				// with no clip.
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		// playing from Play on
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true from here on; in Unity it turns false when a clip that does not
		/// loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}
}
