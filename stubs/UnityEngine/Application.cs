// Stands in for Unity's engine: the frame loop, levels, time, input, GUI, saved ints, log and audio output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// Host side: the level builders the start registers, and the running level's objects.
		public static Action[] levels;
		public static List<GameObject> objects = new List<GameObject> ();
		public static int loadedLevel;
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(GameObject, GameObject)> touching = new ();
		static int? next;
		static bool quit;

		public static void LoadLevel (int index)
		{
			next = index;
		}

		public static void Quit ()
		{
			quit = true;
		}

		// Host side: unloads the running level and builds level index.
		public static void Load (int index)
		{
			Unload ();
			Input.Clear ();
			Time.frame = 0;
			loadedLevel = index;
			levels[index] ();
		}

		static void Unload ()
		{
			Send (objects.SelectMany (o => o.components), "OnDisable");
			objects.Clear ();
			destroyed.Clear ();
			invokes.Clear ();
			started.Clear ();
			touching.Clear ();
			next = null;
			quit = false;
		}

		// Host side: runs one frame; false once the game has quit.
		public static bool Frame ()
		{
			Input.NextFrame ();
			var live = objects.ToList ();
			var behaviours = live.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var behaviour in behaviours.Where (started.Add).ToList ())
				behaviour.Send ("Start", null);
			Send (behaviours, "FixedUpdate");
			Step (live);
			foreach (var invoke in invokes.Where (i => i.time <= Time.timeSinceLevelLoad).ToList ())
			{
				invokes.Remove (invoke);
				invoke.behaviour.Send (invoke.method, null);
			}
			Send (behaviours, "Update");
			GUI.text = "";
			Send (behaviours, "OnGUI");
			return End ();
		}

		static void Step (List<GameObject> live)
		{
			foreach (var body in live.Select (o => o.GetComponent<Rigidbody> ()).Where (b => b != null))
			{
				if (body.useGravity)
					body.velocity = body.velocity with { y = body.velocity.y - 9.81f * Time.step };
				body.position = body.position + body.velocity * Time.step;
			}
			var colliders = live.Where (o => o.GetComponent<Collider> () != null).ToList ();
			var now = new HashSet<(GameObject, GameObject)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (Overlap (colliders[i].transform, colliders[j].transform))
						now.Add ((colliders[i], colliders[j]));
			// Enter and exit go to any two overlapping colliders, with no isTrigger setting as
			// Unity requires.
			foreach (var (a, b) in now.Except (touching).ToList ())
				Trigger ("OnTriggerEnter", a, b);
			foreach (var (a, b) in touching.Except (now).Where (p => live.Contains (p.Item1) && live.Contains (p.Item2)).ToList ())
				Trigger ("OnTriggerExit", a, b);
			touching = now;
		}

		static bool Overlap (Transform a, Transform b)
		{
			Vector3 p = a.position, q = b.position, s = a.localScale, t = b.localScale;
			return Math.Abs (p.x - q.x) * 2 < s.x + t.x && Math.Abs (p.y - q.y) * 2 < s.y + t.y && Math.Abs (p.z - q.z) * 2 < s.z + t.z;
		}

		static void Trigger (string message, GameObject a, GameObject b)
		{
			Send (a.components, message, b.GetComponent<Collider> ());
			Send (b.components, message, a.GetComponent<Collider> ());
		}

		static void Send (IEnumerable<Component> components, string message, params object[] args)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Send (message, args);
		}

		static bool End ()
		{
			foreach (var gone in destroyed.Distinct ().ToList ())
			{
				Send (gone.components, "OnDisable");
				objects.Remove (gone);
				invokes.RemoveAll (i => i.behaviour.gameObject == gone);
			}
			destroyed.Clear ();
			Time.frame++;
			if (quit)
			{
				Unload ();
				return false;
			}
			if (next != null)
				Load (next.Value);
			return true;
		}
	}

	public static class Time
	{
		internal const float step = 0.02f;
		internal static int frame;

		/// <summary>
		/// Counts frames at a fixed step of 0.02 instead of measuring elapsed time as Unity does,
		/// so 50 frames make 1 second.
		/// </summary>
		public static float timeSinceLevelLoad => frame * step;
	}

	public static class Input
	{
		// A terminal sends no key release: an arrow counts as held for this many frames after each press.
		const int hold = 25;
		static HashSet<KeyCode> next = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		static Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int> ();

		// Host side: a key came from the keyboard.
		public static void Press (KeyCode key)
		{
			next.Add (key);
		}

		internal static void NextFrame ()
		{
			foreach (var key in held.Keys.ToList ())
				held[key]--;
			down = next;
			next = new HashSet<KeyCode> ();
			foreach (var key in down)
				held[key] = hold;
		}

		internal static void Clear ()
		{
			next.Clear ();
			held.Clear ();
		}

		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
		public static bool GetKeyDown (string name) => GetKeyDown (Enum.Parse<KeyCode> (name, true));

		/// <summary>
		/// Gives only -1, 0 or 1 with no smoothing, unlike Unity's axes, which ease between them.
		/// </summary>
		public static float GetAxis (string axisName) => axisName == "Horizontal"
			? Held (KeyCode.RightArrow) - Held (KeyCode.LeftArrow)
			: Held (KeyCode.UpArrow) - Held (KeyCode.DownArrow);

		static int Held (KeyCode key) => held.GetValueOrDefault (key) > 0 ? 1 : 0;
	}

	public static class PlayerPrefs
	{
		// Host side: the plain file in the working directory that keeps the ints.
		public const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () => File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Read ().GetValueOrDefault (key);
		public static bool HasKey (string key) => Read ().ContainsKey (key);

		public static void SetInt (string key, int value)
		{
			var prefs = Read ();
			prefs[key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class GUI
	{
		// Host side: the text that OnGUI drew this frame.
		public static string text = "";

		public static void Label (Rect position, string text)
		{
			GUI.text += text + "\n";
		}

		// A terminal has no pointer: the button is shown and never clicked.
		public static bool Button (Rect position, string text)
		{
			GUI.text += "[" + text + "]\n";
			return false;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800, where Unity reports the real screen width.
		/// </summary>
		public static int width => 800;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class AudioListener
	{
		// Host side: what the audio output holds; this stand-in plays no sound.
		public static float[] output = new float[0];

		public static void GetOutputData (float[] samples, int channel)
		{
			Array.Copy (output, samples, Math.Min (output.Length, samples.Length));
		}
	}
}
