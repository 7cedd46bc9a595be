/*
 * Loads the click and achievement sound prefabs from Resources and instantiates one of each when
 * the class is first used, sharing them statically.
 */
using UnityEngine;

public class StaticSound : MonoBehaviour 
{
	public static GameObject click = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/Sounds/Click"));
	public static GameObject achievement = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/Sounds/Achievement"));
}
