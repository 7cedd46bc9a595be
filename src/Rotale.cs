/*
 * Spins the object at 30 degrees per second, about Y for names containing the three car strings
 * and about Z otherwise.
 */
using UnityEngine;

public class Rotale : MonoBehaviour
{
	void Update ()
	{
		if (transform.name.Contains("Corvette_XV2") || transform.name.Contains("Hummer") || transform.name.Contains("Car_new"))
		{
			transform.Rotate (new Vector3(0,30,0) * Time.deltaTime);
		}
		else
		{
			transform.Rotate (new Vector3(0,0,30) * Time.deltaTime);
		}
	}
}
