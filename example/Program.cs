// The engine's part of a player's device: registers the scenes, loads the first, then passes typed commands (README) on to the game.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main () {
		Scenes.Register ();
		Engine.LoadScene (0);
		string line;
		// Ends on an engine quit request or at end of input, when ReadLine returns null.
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			// Only the first space splits, so for "send a  b c d" words is [send, "a  b c d"] and
			// args, capped at three with empties dropped, is [a, b, "c d"].
			string[] words = line.Trim ().Split (' ', 2);
			string rest = words.Length > 1 ? words [1].Trim () : string.Empty;
			string[] args = rest.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
			KeyCode key;
			float seconds, x, y;
			switch (words [0]) {
			case "":
				break;
			case "send":
				if (args.Length < 2) goto default;
				Engine.Send (args [0], args [1], args.Length > 2 ? args [2] : null);
				break;
			case "key":
				// Enum.TryParse also accepts a number here and is case-sensitive.
				if (!Enum.TryParse (rest, out key)) goto default;
				Engine.Key (key);
				break;
			case "wait":
				// Invariant culture, so "0.5" parses the same under any locale.
				if (!float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) goto default;
				Engine.Wait (seconds);
				break;
			case "hit":
			case "leave":
				if (args.Length < 2) goto default;
				if (words [0] == "hit") Engine.Hit (args [0], args [1]);
				else Engine.Leave (args [0], args [1]);
				break;
			case "move":
				GameObject go = args.Length == 3 ? GameObject.Find (args [0]) : null;
				// Needs exactly three arguments; "move p 1 2 3" leaves y as "2 3", which fails to
				// parse and falls to the help line. z is kept.
				if (go == null || !float.TryParse (args [1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse (args [2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) goto default;
				go.transform.position = new Vector3 (x, y, go.transform.position.z);
				break;
			case "param":
				// Split from rest, not from args, so the value keeps its spaces.
				string[] param = rest.Split (' ', 2);
				if (param.Length < 2) goto default;
				Engine.SetParam (param [0], param [1]);
				break;
			case "show":
				Console.WriteLine (Engine.Show (rest.Length == 0 ? null : rest));
				break;
			case "quit":
				return;
			default:
				Console.WriteLine ("? " + line + " (commands: send, key, wait, hit, leave, move, param, show, quit; paths name active objects)");
				break;
			}
		}
	}
}
