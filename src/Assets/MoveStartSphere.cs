/*
 * Makes a menu sphere wander: every 1.5 seconds jump sets random x and y velocities between -4 and
 * 4. FixedUpdate clamps x and y to the boundary and pins z to 0.
 */
using UnityEngine;

[System.Serializable]
public class Boundry4
{
	public float xMin, xMax, yMin, yMax;
}

public class MoveStartSphere : MonoBehaviour {

	public Boundry4 boundry;
	public float speed = 5f;

	void Start()
	{
		jump ();
	}

	void jump ()
	{
		GetComponent<Rigidbody>().velocity = new Vector3 (Random.Range(-4f,4f),Random.Range(-4f,4f),0);
		Invoke ("jump", 1.5f);
	}

	void FixedUpdate ()
	{
		GetComponent<Rigidbody>().position = new Vector3
			(
				Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundry.xMin, boundry.xMax),
				Mathf.Clamp (GetComponent<Rigidbody>().position.y, boundry.yMin, boundry.yMax),
				0
				);
	}
}
