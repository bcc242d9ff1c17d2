/*
 * Makes a menu cube bob: Jumper sets an upward velocity of jumpPowa and reschedules itself every 3
 * seconds. FixedUpdate pins x and z to 0 and clamps y inside the boundary.
 */
using UnityEngine;

[System.Serializable]
public class Boundry3
{
	public float xMin, xMax, yMin, yMax;
}


public class MoveStartCube : MonoBehaviour {

	public Boundry3 boundry;
	public float gravity = 0.1f;
	public float jumpPowa = 1f;

	void Start()
	{
		Jumper ();
	}
	
	void Jumper()
	{
		
		Vector3 movement = new Vector3 (0,1,0);
		
		GetComponent<Rigidbody>().velocity = movement * jumpPowa;
		Invoke("Jumper", 3);
		
	}
	
	void FixedUpdate ()
	{
		GetComponent<Rigidbody>().position = new Vector3
			(
				0, 
				Mathf.Clamp (GetComponent<Rigidbody>().position.y, boundry.yMin, boundry.yMax),
				0
				);
	}
	
}
