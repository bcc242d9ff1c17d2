/*
 * Free 2D movement: each physics step the Horizontal and Vertical axes, scaled by speed, become
 * the velocity. Position is then clamped to the boundary with z held at 0.
 */
using UnityEngine;

[System.Serializable]
public class Boundry2
{
	public float xMin, xMax, yMin, yMax;
}

public class PlayerController : MonoBehaviour {

	
	public float speed;
	
	public Boundry2 boundry;
	
	void FixedUpdate ()
	{		
		float moveHorizontal = Input.GetAxis("Horizontal");
		float moveVertical = Input.GetAxis("Vertical");
		Vector3 movement = new Vector3 (moveHorizontal,moveVertical,0);
		
		GetComponent<Rigidbody>().velocity = movement * speed; 
		GetComponent<Rigidbody>().position = new Vector3
			(
				Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundry.xMin, boundry.xMax),
				Mathf.Clamp (GetComponent<Rigidbody>().position.y, boundry.yMin, boundry.yMax),
				0
				);
	}
}
