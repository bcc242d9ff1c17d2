/*
 * Polls the controller's theme every 0.05 seconds and, while it is theme 1, spawns obj at
 * spawnValue.x, 5 units below spawnValue.y, with z at 0.
 */
using UnityEngine;

public class spawnSpike : MonoBehaviour {

	private GameController gameController;
	int index;
	public GameObject obj;
	public Vector3 spawnValue;

	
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

		SpawnSpike ();
	}

	void SpawnSpike()
	{
		index = gameController._theme;
		if (index == 1)
		{
			Vector3 position = new Vector3 (spawnValue.x, spawnValue.y-5, 0);
			Instantiate (obj, position, Quaternion.identity);
		}
		// Reschedules whatever the theme is, so polling continues at about 20 checks per second
		// through every theme change.
		Invoke ("SpawnSpike", 0.05f);
	}
}
