/*
 * Acts as a theme gate. When the player leaves this trigger, the player is replaced by the prefab
 * and particle effect for the controller's current theme, and a new random speed is set. The
 * background is then recolored and the gate destroys itself. Anything else that enters, apart from
 * boundaries, is destroyed on entry.
 */
using UnityEngine;

public class ChangeThemeCollider : MonoBehaviour {

	public GameObject[] player;
	public int index;
	public Vector3 spawnValue;
	int speedRange;

	private GameController gameController;
	backgroundSwitch background;

	public ParticleSystem[] ps;

	void Start ()
	{
		GameObject backgroundObject = GameObject.FindWithTag ("Background");
		background = backgroundObject.GetComponent<backgroundSwitch>();

		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script!");
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Boundary")
		{
			return;
		}
		
		if (other.tag == "Player") {
			
			// The theme is used as an index into both ps and player, so each array needs an entry
			// for every theme value the controller can produce (0 to 2).
			index = gameController._theme;

			Instantiate (ps[index], other.gameObject.transform.position, ps[index].transform.rotation);
			Instantiate (player [index], other.gameObject.transform.position, other.gameObject.transform.rotation);
			speedRange = 10;
			// speedRange grows by one every 15 seconds and is capped at 10 from 150 s on. For
			// example, at 47 s it is 47/15 = 3, so the integer Random.Range(6, 9) yields a speed
			// of 6, 7 or 8.
			if (Time.timeSinceLevelLoad < 150)
			{
				speedRange = (int) Time.timeSinceLevelLoad/15;
			}
			player [index].tag = "Player";
			gameController._speed = Random.Range (6,6+speedRange);
			Destroy (other.gameObject);
			background.swap ();
			Destroy (gameObject);
		}
		
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Boundary")
		{
			return;
		}
		
		if (other.tag != "Player") {
			Destroy (other.gameObject);
		}
	}
}
