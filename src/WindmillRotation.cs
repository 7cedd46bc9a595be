/*
 * Turns the object minus 6 degrees about its local Y axis on every fixed physics step.
 */
using UnityEngine;

public class WindmillRotation : MonoBehaviour
{
	
	void FixedUpdate()
	{
		transform.Rotate(new Vector3(0f,-6f,0f));
	}
}
