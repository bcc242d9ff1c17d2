/*
 * Rail-riding player that snaps onto objects tagged "Line". Entering one turns off gravity, stops
 * the body and aligns its y with the line, and leaving any trigger turns gravity back on. Up or
 * space sets an upward velocity of jumpPowa and down sets the same velocity downward, which lets
 * the player hop between lines.
 */
using UnityEngine;

public class Player3Controller : MonoBehaviour {
	
	
	public float speed;
	
	public float xMin, xMax, yMin, yMax;
	
	public float jumpPowa;
	private Rigidbody pos;
	bool jump = true;

	void Start()
	{
		GetComponent<Rigidbody>().useGravity = true;
	}
	
	void Update ()
	{		
		bool spaceDown = Input.GetKeyDown("space");
		bool upKeyDown = Input.GetKeyDown(KeyCode.UpArrow);
		bool downKeyDown = Input.GetKeyDown(KeyCode.DownArrow);
		if (upKeyDown || spaceDown) 	
		{
			if (jump)
			{
			Vector3 movement = new Vector3 (0,1,0);
			
			GetComponent<Rigidbody>().velocity = movement * jumpPowa;	
			}
		}
		
		if (downKeyDown && jump) 	
		{	
			Vector3 movement = new Vector3 (0,1,0);
			
			GetComponent<Rigidbody>().velocity = movement * -jumpPowa;	
		}
		
		
		// The vertical clamp is widened by 3 units on both sides of yMin and yMax, and z is pinned
		// to 0.
		GetComponent<Rigidbody>().position = new Vector3
			(
				Mathf.Clamp (GetComponent<Rigidbody>().position.x, xMin, xMax),
				Mathf.Clamp (GetComponent<Rigidbody>().position.y, yMin-3, yMax+3),
				0
				);
	}
	
	
	public void OnTriggerEnter (Collider other)
	{
		if (other.tag =="Line")
		{
			GetComponent<Rigidbody>().useGravity = false;
			Vector3 movement = new Vector3 (0,0,0);
			GetComponent<Rigidbody>().velocity = movement;
			// This needs a Rigidbody on the line object. Only y is copied from it, so the player
			// keeps its own x and z while settling onto the rail.
			if (GetComponent<Rigidbody>().position != other.GetComponent<Rigidbody>().position)
			{
				GetComponent<Rigidbody>().position = new Vector3(GetComponent<Rigidbody>().position.x, other.GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z);
			}
		}
	}
	
	public void OnTriggerExit() {
		GetComponent<Rigidbody>().useGravity = true;
	}
		
}
