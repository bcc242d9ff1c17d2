using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

// The start: loads level 0 and runs the frame loop in the terminal, keys in, GUI text and a plain map out.
public static class Program
{
	/// <summary>
	/// Each name that Levels gives a Body needs an entry here, or the Looks lookup in Map throws.
	/// </summary>
	static readonly Dictionary<string, char> Looks = new Dictionary<string, char> {
		["player"] = '@', ["asteroid"] = 'o', ["platform"] = '=', ["spike"] = '^', ["line"] = '-',
		["wall"] = '|', ["cube"] = '#', ["sphere"] = 'O', ["star"] = '*' };

	public static void Main ()
	{
		Application.levels = Levels.All;
		Application.Load (0);
		string shown = null;
		while (Application.Frame ())
		{
			var screen = GUI.text + Map ();
			// The screen is rewritten only when its text changed; the escape codes move the cursor
			// home and clear below it.
			if (screen != shown)
				Console.Write ("\x1b[H\x1b[J" + (shown = screen));
			// A 20 ms sleep matches the 0.02 s game step, so game time runs close to wall-clock
			// time.
			Thread.Sleep (20);
			while (Console.KeyAvailable)
				Press (Console.ReadKey (true).Key);
		}
	}

	static void Press (ConsoleKey key)
	{
		// Enter and Space need mapping by hand because their ConsoleKey names differ from the
		// KeyCode names. Other keys pass through by name, and keys with no KeyCode are dropped.
		if (key == ConsoleKey.Enter)
			Input.Press (KeyCode.Return);
		else if (key == ConsoleKey.Spacebar)
			Input.Press (KeyCode.Space);
		else if (Enum.TryParse (key.ToString (), out KeyCode code))
			Input.Press (code);
	}

	// The play area, x -15 to 15 and y 7 to -7, each moving thing drawn over its box.
	static string Map ()
	{
		var bodies = Application.objects.Where (o => o.GetComponent<Rigidbody> () != null).ToList ();
		var map = new StringBuilder ();
		for (int y = 7; y >= -7; y--)
		{
			// Columns are half a unit wide, from -14.75 to 14.75 (60 of them), and there is one
			// row per whole y.
			for (float x = -14.75f; x < 15; x += 0.5f)
				map.Append (bodies.Where (o => Covers (o.transform, x, y)).Select (o => Looks[o.name]).DefaultIfEmpty ('.').First ());
			map.AppendLine ();
		}
		return map.ToString ();
	}

	static bool Covers (Transform box, float x, float y)
	{
		// The box is widened by half a cell each way, so a body smaller than a cell still shows.
		// For example, a 1-wide body at x 0 covers columns -0.25 and 0.25.
		return Math.Abs (box.position.x - x) * 2 < box.localScale.x + 0.5f && Math.Abs (box.position.y - y) * 2 < box.localScale.y + 1;
	}
}
