/*
 * Keeps this object horizontally in line with a target each frame.
 */
using UnityEngine;

public class followTarget : MonoBehaviour {

	public  Transform T;

	void Update () {

		transform.position = new Vector3(T.position.x, transform.position.y, transform.position.z);

		// Clamp x to the range -17 to 17; a target at x = 20 leaves this object at 17.
		if(transform.position.x > 17)
		{
			transform.position = new Vector3(17, transform.position.y, transform.position.z);
		}

		if(transform.position.x < -17)
		{
			transform.position = new Vector3(-17, transform.position.y, transform.position.z);
		}
	
	}
}
