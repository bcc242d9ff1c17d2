/*
 * Destroys a non-player object and itself when that object leaves this trigger. Boundaries and
 * spikes are ignored, and the player leaving resets speed and loads scene 2.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour {

	private GameController gameController;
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
	}
	
	void OnTriggerExit (Collider other)
	{		
		if (other.tag == "Boundary")
		{
			return;
		}

		// The player leaving ends the run without destroying either object, since the scene is
		// replaced anyway.
		if (other.tag == "Player")
		{
			gameController.Reset();
			Application.LoadLevel(2);
			return;
		}
		
		if (other.tag == "Spike")
		{
			return;
		}
		Destroy (other.gameObject);
		Destroy (gameObject);
	}
}
