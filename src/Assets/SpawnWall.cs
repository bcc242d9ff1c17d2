/*
 * Repeatedly spawns obj at this object's position. Each SpawnScript call rerolls theme and life
 * through SetGameValues, instantiates obj, and reschedules itself after life seconds. Start makes
 * the first call.
 */
using UnityEngine;

public class SpawnWall : MonoBehaviour {

	public GameObject obj;
	private GameController gameController;
	private int index;
	public float life;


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

		SpawnScript ();

	}

	void SpawnScript()
	{
		gameController.SetGameValues();
		// Because SetGameValues always changes the theme, each spawned obj comes with a new theme
		// and a new interval of 8 to 19 seconds.
		life = gameController._life;
			index = gameController._theme;
			Instantiate (obj, transform.position, Quaternion.identity);

		Invoke ("SpawnScript", life);

	}
}
