/*
 * Moves an object along its negative right direction at the controller's shared speed. The
 * velocity is set once in Start and reapplied in FixedUpdate, so speed changes made elsewhere take
 * effect on objects already in the scene.
 */
using UnityEngine;

public class Mover : MonoBehaviour {

	public float speed;
	private GameController gameController;

	// Use this for initialization
	void Start () {

		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script!");
		}

		speed = gameController._speed;
		
		GetComponent<Rigidbody>().velocity = GetComponent<Transform>().TransformDirection (transform.right * (-speed));
	}

	void FixedUpdate () 
	{
		// speed keeps its positive starting value while the compared value is negative, so the
		// check fails only when both are zero. Otherwise the velocity is refreshed every physics
		// step.
		if (speed != -gameController._speed)
		{
			GetComponent<Rigidbody>().velocity = GetComponent<Transform>().TransformDirection (transform.right * (-gameController._speed));
		}
	}
}
