using UnityEngine;
using Paladin.Util;

// Scene names per screen, and a fade to black before a scene loads.
public class LevelLoadFade : MonoBehaviour {
	private string levelName;
	private float duration, startTime;
	private GUITexture fade;

	// Tablets (native height 768 or more) use the "_p" version of a scene.
	public static string GetSceneVersion(string name) {
		return (ScreenParameter.getNativeScreenHeight() >= 768) ? name + "_p" : name;
	}

	// A kept full-screen black texture fades in over the seconds (real time, so a paused game
	// fades too), then the scene loads and the fade goes.
	public static void FadeAndLoadLevel(string name, float seconds) {
		GameObject obj = new GameObject("LevelLoadFade");
		obj.transform.position = new Vector3(0, 0, 1000);
		DontDestroyOnLoad(obj);
		GUITexture tex = obj.AddComponent<GUITexture>();
		tex.texture = new Texture2D(1, 1);
		tex.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		tex.color = new Color(0, 0, 0, 0);
		LevelLoadFade f = obj.AddComponent<LevelLoadFade>();
		f.fade = tex;
		f.levelName = name;
		f.duration = seconds;
		f.startTime = Time.realtimeSinceStartup;
	}

	void Update() {
		float a = (duration > 0) ? (Time.realtimeSinceStartup - startTime) / duration : 1;
		fade.color = new Color(0, 0, 0, Mathf.Clamp01(a));
		if (a < 1) return;
		Application.LoadLevel(GetSceneVersion(levelName));
		Destroy(gameObject);
	}
}
