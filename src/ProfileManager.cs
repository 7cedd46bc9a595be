/*
 * Base for the PlayerPrefs-backed profiles, plus a static first-run flag.
 */
using UnityEngine;

public abstract class ProfileManager {

	/// <summary>
	/// load is abstract and runs here, before any subclass constructor body.
	/// </summary>
	public ProfileManager(){
		load ();
	}

	public static string FIRST_TIME_TAG = "isFirstTime";
	/// <summary>
	/// A missing key reads as 1, so a fresh install reports true.
	/// </summary>
	public static bool isFirstTime(){
		int value = PlayerPrefs.GetInt (FIRST_TIME_TAG, 1);
		
		if (value == 1)
			return true;
		else
			return false;
	}
	
	public static void saveFirstTime(bool isFirstTime){
		if (isFirstTime) {
			PlayerPrefs.SetInt (FIRST_TIME_TAG, 1);
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt (FIRST_TIME_TAG, 0);
			PlayerPrefs.Save ();
		}
	}

	public abstract void saveDefaultValue ();
	public abstract void load ();
	public abstract void saveAll ();

}
