/*
 * Keeps the sound and vibration switches as ints in PlayerPrefs, exposing each as a bool that is
 * true only for exactly 1.
 */
using UnityEngine;

public class Settings : ProfileManager {

	public static string SOUND_TAG = "isSoundOn";
	private int isSoundOn;
	public bool IsSoundOn {
		get {
			if (isSoundOn == 1)
				return true;
			else
				return false; 
		}
	}

	public static string VIBRATE_TAG = "isVibrateOn";
	private int isVibrateOn;
	public bool IsVibrateOn {
		get {
			if (isVibrateOn == 1)
				return true;
			else
				return false;
		}
	}

	public override void saveDefaultValue ()
	{
		isSoundOn = 1;
		isVibrateOn = 1;
		saveAll ();
	}


	public override void load ()
	{
		// Both default to 1, so a missing key means on.
		isSoundOn = PlayerPrefs.GetInt (SOUND_TAG, 1);
		isVibrateOn = PlayerPrefs.GetInt (VIBRATE_TAG, 1);
	}

	public override void saveAll ()
	{
		PlayerPrefs.SetInt(SOUND_TAG, isSoundOn);
		PlayerPrefs.SetInt(VIBRATE_TAG, isVibrateOn);
		PlayerPrefs.Save ();
		load ();
	}

	/// <summary>
	/// Writes the value, reloads both settings and then sets the field, so any int is kept;
	/// saveSound(2) leaves IsSoundOn false.
	/// </summary>
	public void saveSound(int value){
		PlayerPrefs.SetInt(SOUND_TAG, value);
		PlayerPrefs.Save ();
		load ();
		isSoundOn = value;
	}

	public void saveVibrate(int value){
		PlayerPrefs.SetInt(VIBRATE_TAG, value);
		PlayerPrefs.Save ();
		load ();
		isVibrateOn = value;
	}

}
