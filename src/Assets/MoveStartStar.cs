/*
 * Sends the object back toward the centre whenever it passes x = 8 or x = -8; between those limits
 * its velocity is left unchanged.
 */
using UnityEngine;


public class MoveStartStar : MonoBehaviour {
	
	
	bool up, down;
	bool jump = true;
	float jumpPowa = 3f;
	
	void Update () {
		
		if (GetComponent<Rigidbody>().position.x > 8)
		{
			GetComponent<Rigidbody>().velocity = GetComponent<Transform> ().TransformDirection (transform.right * (-3));
		}

		else if ((GetComponent<Rigidbody>().position.x < -8))
		{	
			GetComponent<Rigidbody>().velocity = GetComponent<Transform>().TransformDirection (transform.right * (3));
		}
	}
}
