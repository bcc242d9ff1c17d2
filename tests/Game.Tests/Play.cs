/*
 * Base for the test classes. It removes the saved-int file, registers Levels.All, steps the shared
 * static engine in frames of 0.02 seconds and searches the live objects. Since all engine state is
 * static, the attribute below runs the tests one at a time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the levels that the start builds, through the stand-in's frames and keys.
public abstract class Play
{
	protected Play ()
	{
		File.Delete (PlayerPrefs.path);
		Application.levels = Levels.All;
	}

	protected static void Load (int level)
	{
		Application.Load (level);
		Application.Frame ();
	}

	protected static bool Run (float seconds)
	{
		// Rounds to whole frames: 0.98 s gives 49.
		for (int frame = 0; frame < System.Math.Round (seconds / 0.02f); frame++)
			if (!Application.Frame ())
				return false;
		return true;
	}

	protected static bool Press (KeyCode key)
	{
		Input.Press (key);
		return Application.Frame ();
	}

	protected static List<GameObject> Named (string name) => Application.objects.Where (o => o.name == name).ToList ();

	/// <summary>
	/// First throws when no live object has the component.
	/// </summary>
	protected static T Find<T> () => Application.objects.Select (o => o.GetComponent<T> ()).First (c => c != null);
}
