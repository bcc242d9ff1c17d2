/*
 * Destroys anything that leaves this boundary trigger. When that object is the player, the shared
 * speed is reset and scene 2 is loaded.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour {
	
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
		if (other.tag == "Player") {
			Destroy (other.gameObject);
			// Reset must run before the scene load so the speed is back to 6 for whatever reads it
			// next.
			gameController.Reset ();
			Application.LoadLevel (2);
		}
		Destroy (other.gameObject);
	}
}
