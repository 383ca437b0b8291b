// The start: loads the menu, then plays from typed commands, one a line, and prints what the screen shows after each.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class start {
	/// <summary>
	/// This is one frame of simulated time. run turns seconds into whole frames, so "wait 0.5" runs
	/// 30 frames and any span under half a frame runs none.
	/// </summary>
	const float frame = 1 / 60f;

	public static void Main () {
		scenes.register ();
		Application.LoadLevel ("menu");
		// LoadLevel only records the scene name, and the end of this first frame builds the menu,
		// so show already sees it.
		run (frame);
		show ();
		string line;
		// The loop ends on Application.Quit or at the end of input. Any exception from a command,
		// such as from an empty line that leaves no w[0], is printed, and the loop goes on.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				command (line);
				show ();
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void run (float seconds) {
		for (int i = (int)Math.Round (seconds / frame); i > 0 && !Engine.quit; i--)
			Engine.frame (frame);
	}

	public static void command (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w [0]) {
		case "wait":
			run (float.Parse (w [1]));
			break;
		case "key":
			KeyCode key = Enum.Parse<KeyCode> (w [1]);
			Input.keys.Add (key);
			// The key stays held for the given seconds, one frame by default. The extra frame
			// after release lets scripts see the key up.
			run (w.Length > 2 ? float.Parse (w [2]) : frame);
			Input.keys.Remove (key);
			run (frame);
			break;
		case "click":
			// The button is held for a single frame, and the Engine sends OnMouseDown only on the
			// frame it goes down.
			Input.mousePosition = screen (w [1]);
			Input.mouse = true;
			run (frame);
			Input.mouse = false;
			run (frame);
			break;
		case "touch":
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = screen (w [1]) } };
			run (frame);
			Input.touches = new Touch[0];
			run (frame);
			break;
		case "drag":
			Vector3 move = new Vector3 (float.Parse (w [1]), float.Parse (w [2]));
			float seconds = float.Parse (w [3]);
			Input.mouse = true;
			// Each frame adds move * frame / seconds to the mouse position while the button is
			// held, so the whole move is spread over the given seconds.
			for (float t = 0; t < seconds; t += frame) {
				Input.mousePosition += move * (frame / seconds);
				run (frame);
			}
			Input.mouse = false;
			run (frame);
			break;
		default:
			throw new Exception ("unknown command " + w [0]);
		}
	}

	/// <summary>
	/// Finds the first active object with that name and converts its world position to pixels
	/// through the main camera.
	/// </summary>
	static Vector3 screen (string name) {
		GameObject g = GameObject.Find (name);
		if (g == null)
			throw new Exception ("no object " + name);
		return Camera.main.WorldToScreenPoint (g.transform.position);
	}

	static void show () {
		Console.WriteLine ("[{0:F2}s] {1}", Time.time, Application.loadedLevelName);
		Console.WriteLine ("  " + string.Join (" | ", Object.FindObjectsOfType (typeof(TextMesh)).Cast<TextMesh> ().Select (t => t.gameObject.name + ": " + t.text)));
		Console.WriteLine ("  " + string.Join (", ", Object.FindObjectsOfType (typeof(GameObject)).GroupBy (o => o.name)
			.Select (g => g.Count () > 1 ? g.Key + " x" + g.Count () : g.Key + " " + ((GameObject)g.First ()).transform.position)));
	}
}
