/*
 * Switches the display to full-screen 720 by 1280 pixels and keeps the device screen from
 * sleeping.
 */
using UnityEngine;

public class GameResolution
{
	public const float GAME_WIDTH = 720f;
	public const float GAME_HEIGHT = 1280f;

	public GameResolution () { }
	
	public void fixScreen ()
	{
		Screen.SetResolution ((int)GAME_WIDTH, (int)GAME_HEIGHT, true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
