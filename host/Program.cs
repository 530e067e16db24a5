/*
 * Registers the scenes, loads the main menu and runs one frame, then splits each input line on
 * spaces and dispatches on its first word. tap, call, key and wait advance the engine by frames,
 * while move, play, show and prefs act or report without one.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game at its main menu and runs one command a line from standard input until quit or
/// the end of input (README.md lists the commands).
/// </summary>
public static class Program {
	public static void Main() {
		Scenes.Register();
		Application.LoadLevel("MainMenuScene");
		// LoadLevel only marks the scene as pending; this frame builds it and runs Awake and Start
		// before the first command is read.
		Engine.Frame();
		string line;
		while ((line = System.Console.ReadLine()) != null && line.Trim() != "quit") Command(line);
	}

	public static void Command(string line) {
		string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// A missing argument throws IndexOutOfRangeException and an unparsable number throws
		// FormatException; both are logged and the loop goes on, while any other exception ends
		// the program.
		try {
			Run(w);
		} catch (System.Exception e) when (e is System.IndexOutOfRangeException || e is System.FormatException) {
			Debug.Log("bad arguments: " + line);
		}
	}

	static void Run(string[] w) {
		switch (w[0]) {
		case "tap":
			if (Found(w[1], out GameObject button)) {
				button.SendMessage("OnMouseDown");
				button.SendMessage("OnMouseUp");
				Engine.Frame();
			}
			break;
		case "call":
			if (Found(w[1], out GameObject script)) {
				script.SendMessage(w[2]);
				Engine.Frame();
			}
			break;
		case "key":
			Engine.Press(w[1]);
			Engine.Frame();
			break;
		case "move":
			if (Found(w[1], out GameObject moved)) moved.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
			break;
		case "play":
			if (Found(w[1], out GameObject animated)) animated.animation.Play(w[2]);
			break;
		case "wait":
			// wait 1.5 runs round(1.5 × 30) = 45 frames; zero or negative seconds run none.
			for (int i = (int)System.Math.Round(Number(w[1]) * Engine.FramesPerSecond); i > 0; i--) Engine.Frame();
			break;
		case "show":
			// Searches every object, inactive ones too, unlike Found, which goes through
			// GameObject.Find.
			GameObject o = Engine.All.FirstOrDefault(x => x.name == w[1]);
			if (o == null) Debug.Log("no object " + w[1]);
			else Debug.Log(Show(o));
			break;
		case "prefs":
			Debug.Log("prefs: " + Engine.Prefs());
			break;
		default:
			Debug.Log("unknown command " + w[0]);
			break;
		}
	}

	static bool Found(string name, out GameObject o) {
		o = GameObject.Find(name);
		if (o == null) Debug.Log("no active object " + name);
		return o != null;
	}

	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string Show(GameObject o) {
		string s = o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + " turned " + o.transform.eulerAngles;
		Camera camera = o.GetComponent<Camera>();
		if (camera != null) s += camera.enabled ? " camera on" : " camera off";
		TextMesh text = o.GetComponent<TextMesh>();
		if (text != null) s += " text " + text.text;
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.sprite != null) s += " sprite " + sprite.sprite.name;
		return s + " scale " + o.transform.localScale;
	}
}
