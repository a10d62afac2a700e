// The engine's host part: builds the scene of each level (Scene.Build) and feeds a player's typed
// commands to the engine stand-in, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Runs until Application.Quit sets Engine.quit, input ends, or a line reads quit; surrounding
	/// spaces are ignored only for that word.
	/// </summary>
	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit"){
			Command(line);
		}
	}

	public static void Start() {
		Engine.Boot(Scene.Build);
		// LoadLevel only records the level. The Frame after it builds the scene at its end, so
		// Start scripts first run on the next frame.
		Application.LoadLevel(1);
		Engine.Frame();
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// A blank line has no words and falls through to default as unknown.
			switch (words.Length == 0 ? "" : words[0]) {
			case "load":
				Application.LoadLevel(int.Parse(words[1]));
				Engine.Frame();
				break;
			case "mode":
				GameModeUtils2.PuzzleTypeJS = int.Parse(words[1]);
				break;
			case "click":
				GameObject target = Active(words[1]);
				if (target){
					// The tap runs inside a frame, after that frame's Start calls and before
					// Update.
					Engine.Frame(() => Engine.Click(target));
				}
				break;
			case "drag":
				// Touches are cleared at the end of every frame, so one drag acts for one frame
				// only.
				Engine.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(words[1]), Number(words[2])) });
				Engine.Frame();
				break;
			case "send":
				GameObject receiver = Active(words[1]);
				if (receiver){
					receiver.transform.SendMessage(words[2]);
				}
				break;
			case "wait":
				// At 0.02 s a frame, wait 0.3 gives Round(15) = 15 frames. It stops early on quit.
				for (int i = (int)Math.Round(Number(words[1]) / 0.02f); i > 0 && !Engine.quit; i--){
					Engine.Frame();
				}
				break;
			case "show":
				GameObject shown = Engine.objects.FirstOrDefault(go => go.name == words[1]);
				if (shown){
					Show(shown.transform, "");
				}
				else {
					Console.WriteLine("no object " + words[1]);
				}
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine("not understood: " + line);
		}
	}

	private static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Finds only objects active in their hierarchy; when there is none, it prints why and returns
	/// null.
	/// </summary>
	private static GameObject Active(string name) {
		GameObject found = GameObject.Find(name);
		if (!found){
			Console.WriteLine("no active object " + name);
		}
		return found;
	}

	/// <summary>
	/// Prints the tree depth-first, two more spaces a level, with at most two decimals.
	/// </summary>
	private static void Show(Transform t, string indent) {
		Vector3 p = t.localPosition;
		Vector3 s = t.localScale;
		SpriteRenderer renderer = t.GetComponent<SpriteRenderer>();
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} {2} position ({3:0.##}, {4:0.##}, {5:0.##}) scale ({6:0.##}, {7:0.##}, {8:0.##}){9}",
			indent, t.gameObject.name, t.gameObject.activeSelf ? "active" : "inactive", p.x, p.y, p.z, s.x, s.y, s.z, renderer ? " sprite " + renderer.sprite.name : ""));
		foreach (Transform child in t.children){
			Show(child, indent + "  ");
		}
	}
}
