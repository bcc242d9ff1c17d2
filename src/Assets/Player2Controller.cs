/*
 * Jump-based player: up or space sets an upward velocity of jumpPowa, and up to three jumps are
 * allowed between trigger entries. A child TextMesh shows how many jumps remain, and position is
 * clamped each frame.
 */
using UnityEngine;

[System.Serializable]
public class Boundry
{
	public float xMin, xMax, yMin, yMax;
}

public class Player2Controller : MonoBehaviour {

	
	public float speed;
	public Boundry boundry;

	private bool isGrounded;
	public float jumpPowa;
	float dubbleJump;
	public float gravity = 10;


	void Update ()
	{		
		bool spaceDown = Input.GetKeyDown("space");
		bool upKeyDown = Input.GetKeyDown(KeyCode.UpArrow);

		// Shows the jumps left, e.g. "1" after two jumps.
		GetComponentInChildren<TextMesh>().text = string.Empty+(3-dubbleJump);

	if (dubbleJump < 3)
	{
	
		if (upKeyDown || spaceDown) 	
		{
			dubbleJump = dubbleJump + 1;
			Vector3 movement = new Vector3 (0,1,0);
		
			GetComponent<Rigidbody>().velocity = movement * jumpPowa;
		}
	}


		// The lower y limit is extended 3 units below yMin, and z is pinned to 0.
		GetComponent<Rigidbody>().position = new Vector3
		(
			Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundry.xMin, boundry.xMax),
			Mathf.Clamp (GetComponent<Rigidbody>().position.y, boundry.yMin-3, boundry.yMax),
			0
		);
	}


	public void OnTriggerEnter ()
	{
		// Entering any trigger restores all three jumps.
		dubbleJump = 0;
	}

	public void OnTriggerExit (Collider other)
	{
		Destroy (other.gameObject);
	}
		
}
