/*
 * Theme-driven obstacle spawner. Kaos reads the controller's theme and calls one spawn method, and
 * each of those schedules Kaos again with Invoke, so the loop runs for the life of the object and
 * picks up theme changes on its next call. Theme 0 spawns asteroids and theme 1 spawns platforms
 * from obj, while theme 2 spawns lines from line, with the theme value used as the array index.
 */
using UnityEngine;

public class SpawnObject2 : MonoBehaviour {

	public GameObject[] obj;
	public GameObject[] line;
	public float astroidMinSpawn;
	public float astroidMaxSpawn;
	public float plattformMinSpawn;
	public float plattformMaxSpawn;
	public Vector3 spawnValue;
	private GameController gameController;
	int index;
	int previous;
	int previous2;
	int previous3;

	void Start()
	{
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script!");
		}

		Kaos ();
	}

	void Kaos()
	{
		// A theme outside 0 to 2 runs no spawn method, so nothing reschedules Kaos and the loop
		// stops.
		index = gameController._theme;
		if (index == 0)
		{
			SpawnAstroid ();
		}
		else if (index == 1)
		{
			SpawnPlattform();
		}
		else if (index == 2)
		{
			SpawnLine();
		}
	}

	void SpawnPlattform ()
	{
		// The float Random.Range makes the height span from 1 above -spawnValue.y up to
		// spawnValue.y.
		Vector3 spawnPosition = new Vector3 (spawnValue.x, Random.Range (-spawnValue.y+1, spawnValue.y), spawnValue.z);
		Instantiate (obj[index], spawnPosition, Quaternion.identity);

		Invoke ("Kaos", Random.Range (1f, 2f));
	}

	void SpawnAstroid ()
	{
		// The integer Random.Range gives -6 to 5; a value equal to the previous one becomes
		// previous + 1, so consecutive spread values differ.
		int range1 = Random.Range (-6, 6);
		while (range1 == previous)
		{
			range1 = previous + 1;
		}
		Vector3 spawnPosition = new Vector3 (spawnValue.x, Random.Range (-range1, range1), spawnValue.z);
		Instantiate (obj[index], spawnPosition, Quaternion.identity);

		int range2 = Random.Range (-6, 6);
		while (range1 == previous2)
		{
			range1 = previous2 + 1;
		}
		
		// Extra asteroids appear with time: a second one after 45 s while speed is under 12, and a
		// third after 90 s while speed is under 8.
		if ((Time.timeSinceLevelLoad > 45) && (gameController._speed < 12))
		{
			Vector3 spawnPosition2 = new Vector3 (spawnValue.x, Random.Range (-range2, range2), spawnValue.z);
			Instantiate (obj[index], spawnPosition2, Quaternion.identity);	
		}

		int range3 = Random.Range (-6, 6);
		while (range1 == previous3)
		{
			range1 = previous3 + 1;
		}
		
		if ((Time.timeSinceLevelLoad > 90) && (gameController._speed < 8))
		{
			Vector3 spawnPosition3 = new Vector3 (spawnValue.x, Random.Range (-range3, range3), spawnValue.z);
			Instantiate (obj[index], spawnPosition3, Quaternion.identity);
		}
		// previous is shared with SpawnLine, so a theme switch compares against the other method's
		// last value.
		previous = range1;
		previous2 = range2;
		previous3 = range3;

		// 5/_speed is integer division; at the speeds set in these files (6 or more) it is 0, so
		// the delay is drawn from astroidMinSpawn to astroidMaxSpawn.
		Invoke ("Kaos", Random.Range (astroidMinSpawn, astroidMaxSpawn-5/gameController._speed));
	}

	void SpawnLine ()
	{
		// Height is -4 to 3 and is bumped to previous + 1 when it repeats.
		int height = Random.Range (-4, 4);
		while (height == previous)
		{
			height = previous + 1;
		}
		float distance = 2;

		Vector3 spawnPosition = new Vector3 (spawnValue.x, height, spawnValue.z);
		Instantiate (line[index], spawnPosition, Quaternion.identity);
		previous = height;

		// The delay is 4/speed seconds in float math, e.g. 0.5 s at speed 8, so faster play spawns
		// lines more often.
		Invoke ("Kaos", (distance*2)/gameController._speed);
	}
}
