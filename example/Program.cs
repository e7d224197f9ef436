// The example: starts the game at "MainMenu" and runs frames between the commands read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
	const string Commands = "commands: tap NAME | key Escape|Up|Down|Left|Right|X | wait SECONDS | show | ok";

	static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>(StringComparer.OrdinalIgnoreCase) {
		{ "Escape", KeyCode.Escape }, { "Up", KeyCode.UpArrow }, { "Down", KeyCode.DownArrow },
		{ "Left", KeyCode.LeftArrow }, { "Right", KeyCode.RightArrow }, { "X", KeyCode.JoystickButton0 } };

	static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Engine.Frame();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string arg = (words.Length > 1) ? words[1].Trim() : "";
			float seconds;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "tap" && arg != "") Tap(arg);
			else if (words[0] == "key" && keys.ContainsKey(arg)) { Engine.PressKey(keys[arg]); Engine.Frame(); }
			else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
			else if (words[0] == "show" && arg == "") Show();
			else if (words[0] == "ok" && arg == "") { iToolsBinding.answerOK(); Engine.Frame(); }
			else Console.WriteLine(Commands);
		}
	}

	// Taps the centre of the active object's GUITexture (or GUIText): the press and release frames, and one more
	// so that a screen the tap opened has started.
	static void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		GUIElement e = (go == null) ? null : (GUIElement)go.guiTexture ?? go.guiText;
		if (e == null) { Console.WriteLine("no active object \"" + name + "\" with a GUITexture or GUIText"); return; }
		Rect r = e.GetScreenRect();
		Engine.Tap(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
		Engine.Frame();
		Engine.Frame();
		Engine.Frame();
	}

	// Each enabled GUITexture and GUIText of an active object, in creation order.
	static void Show()
	{
		foreach (GUIElement e in UnityEngine.Object.FindObjectsOfType(typeof(GUIElement))) {
			if (!e.enabled) continue;
			GUIText t = e as GUIText;
			Color col = (t != null) ? t.material.color : ((GUITexture)e).color;
			Rect r = e.GetScreenRect();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0,-22} {1} colour ({2:0.##}, {3:0.##}, {4:0.##}, {5:0.##}) rect ({6}, {7}, {8}, {9})",
				e.name, (t != null) ? "text \"" + t.text.Replace("\n", "\\n") + "\"" : "texture " + ((GUITexture)e).texture?.name,
				col.r, col.g, col.b, col.a, r.x, r.y, r.width, r.height));
		}
	}
}
