/*
 * Draws the splash scaled from a 480 by 800 layout to the screen, then fades to MainMenuScene
 * after one second.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour
{
	public Texture splashImage;
	public bool isLoad = false;
	
	void OnGUI() 
	{
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480.0f, Screen.height / 800.0f, 1.0f));
		GUI.DrawTexture (new Rect (0,0,480,800), splashImage);
		// isLoad ensures the fade starts only once across repeated OnGUI calls.
		if(!isLoad && Time.realtimeSinceStartup>1f)
		{
			AutoFade.LoadLevel("MainMenuScene", 0.5f, 0.5f, Color.black);
			isLoad = true;
		}
	}
}
