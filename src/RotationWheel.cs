/*
 * Spins the object on each physics step while the shared static flag is on.
 */
using UnityEngine;

public class RotationWheel : MonoBehaviour
{
	public static bool isRotaleWheel = false;
	
	void FixedUpdate()
	{
		if(isRotaleWheel)
		{
			// Names containing "Rosso" turn about Y; all others turn about Z, by 60 degrees per
			// step.
			if(gameObject.name.Contains("Rosso"))
				transform.Rotate(new Vector3(0f,-60f,0f));
			else transform.Rotate(new Vector3(0f,0f,-60f));
		}
	}
}
