/*
 * Keeps the player's totals and car unlock flags in memory and moves them to and from PlayerPrefs,
 * one key per field, named by the matching _TAG string. load reads every key and falls back to a
 * default when a key is missing. saveAll writes every field and then calls PlayerPrefs.Save, and
 * saveDefaultValue resets all fields and saves them. The properties change only the in-memory
 * copy, so a change persists only once saveAll runs, as MissionManager.getReward does after
 * raising Mission.
 */
using UnityEngine;

public class UserProfile : ProfileManager {

	/// <summary>
	/// The tag strings are the stored keys, so changing one makes old saves read as the default for
	/// that field.
	/// </summary>
	public static string COIN_TAG = "coin";
	private int coin;
	public int Coin {
		get { return coin; }
		set { coin = value; }
	}

	public static string SCORE_TAG = "score";
	private int score;
	public int Score {
		get { return score; }
		set { score = value; }
	}

	public static string DISTANCE_TAG = "distance";
	/// <summary>
	/// Metres: MissionManager reads a DRIVE target such as 10.000M as 10000 and compares it with
	/// this.
	/// </summary>
	private int distance;
	public int Distance {
		get { return distance; }
		set { distance = value; }
	}

	public static string USED_WHISTLE_TAG = "usedWhistle";
	private int usedWhistle;
	public int UsedWhistle {
		get { return usedWhistle; }
		set { usedWhistle = value; }
	}

	public static string USED_BRAKE_TAG = "usedBrake";
	private int usedBrake;
	public int UsedBrake {
		get { return usedBrake; }
		set { usedBrake = value; }
	}

	public static string NOT_BRAKE_DISTANCE_TAG = "notBrakeDistance";
	/// <summary>
	/// The total that DRIVE ... WITHOUT BRAKE sub-missions check, in place of Distance.
	/// </summary>
	private int notBrakeDistance;
	public int NotBrakeDistance {
		get { return notBrakeDistance; }
		set { notBrakeDistance = value; }
	}

	public static string COIN_EARN_TAG = "coinEarn";
	private int coinEarn;
	public int CoinEarn {
		get { return coinEarn; }
		set { coinEarn = value; }
	}

	public static string MAGNET_EARN_TAG = "magnetEarn";
	private int magnetEarn;
	public int MagnetEarn {
		get { return magnetEarn; }
		set { magnetEarn = value; }
	}

	public static string NUMBER_WHISTLE_TAG = "numberWhistle";
	private int numberWhistle;
	public int NumberWhistle {
		get { return numberWhistle; }
		set { numberWhistle = value; }
	}

	/// <summary>
	/// The mission level, from 1; MissionDescription knows levels 1 to 20.
	/// </summary>
	public static string MISSION_TAG = "mission";
	/// <summary>
	/// Defaults to 1, not 0, in both load and saveDefaultValue; a value of 0 would give
	/// getScoreMultiplier(0) = 0.5.
	/// </summary>
	private int mission;
	public int Mission {
		get { return mission; }
		set { mission = value; }
	}

	public static string NITRO_DURATION_TAG = "nitroDuration";
	/// <summary>
	/// The total that NITRO sub-missions compare against. It is a float, so it goes through
	/// GetFloat and SetFloat.
	/// </summary>
	private float nitroDuration;
	public float NitroDuration {
		get { return nitroDuration; }
		set { nitroDuration = value; }
	}

	public static string MAX_SPEED_TIME_TAG = "maxSpeedTime";
	private float maxSpeedTime;
	public float MaxSpeedTime {
		get { return maxSpeedTime; }
		set { maxSpeedTime = value; }
	}

	public static string PLAY_DURATION_TAG = "playDuration";
	private float playDuration;
	public float PlayDuration {
		get { return playDuration; }
		set { playDuration = value; }
	}

	/// <summary>
	/// Unlock flags are kept as the stored int, 1 for unlocked, as Settings keeps its flags.
	/// </summary>
	public static string CAR_NEW_UNLOCKED_TAG = "isCarNewUnlocked";
	/// <summary>
	/// Only a stored 1 reads as unlocked. Any other stored number reads as locked, but saveAll
	/// writes it back unchanged until the property is set.
	/// </summary>
	private int isCarNewUnlocked;
	public bool IsCarNewUnlocked {
		get { return isCarNewUnlocked == 1; }
		set { isCarNewUnlocked = value ? 1 : 0; }
	}

	public static string ROSSO_UNLOCKED_TAG = "isRossoUnlocked";
	private int isRossoUnlocked;
	public bool IsRossoUnlocked {
		get { return isRossoUnlocked == 1; }
		set { isRossoUnlocked = value ? 1 : 0; }
	}

	public static string VEYRON_UNLOCKED_TAG = "isVeyronUnlocked";
	private int isVeyronUnlocked;
	public bool IsVeyronUnlocked {
		get { return isVeyronUnlocked == 1; }
		set { isVeyronUnlocked = value ? 1 : 0; }
	}

	public static string CORVETTE_UNLOCKED_TAG = "isCorvetteUnlocked";
	private int isCorvetteUnlocked;
	public bool IsCorvetteUnlocked {
		get { return isCorvetteUnlocked == 1; }
		set { isCorvetteUnlocked = value ? 1 : 0; }
	}

	public static string HUMMER_UNLOCKED_TAG = "isHummerUnlocked";
	private int isHummerUnlocked;
	public bool IsHummerUnlocked {
		get { return isHummerUnlocked == 1; }
		set { isHummerUnlocked = value ? 1 : 0; }
	}

	/// <summary>
	/// A new player: mission level 1, everything else 0 or locked.
	/// </summary>
	public override void saveDefaultValue ()
	{
		// Every field is reset before saveAll, so no value from an earlier load survives.
		coin = 0;
		score = 0;
		distance = 0;
		usedWhistle = 0;
		usedBrake = 0;
		notBrakeDistance = 0;
		coinEarn = 0;
		magnetEarn = 0;
		numberWhistle = 0;
		mission = 1;
		nitroDuration = 0;
		maxSpeedTime = 0;
		playDuration = 0;
		isCarNewUnlocked = 0;
		isRossoUnlocked = 0;
		isVeyronUnlocked = 0;
		isCorvetteUnlocked = 0;
		isHummerUnlocked = 0;
		saveAll ();
	}

	public override void load ()
	{
		// A missing key gives the same value saveDefaultValue sets, so a first run without saved
		// data matches a reset, except that nothing is written.
		coin = PlayerPrefs.GetInt (COIN_TAG, 0);
		score = PlayerPrefs.GetInt (SCORE_TAG, 0);
		distance = PlayerPrefs.GetInt (DISTANCE_TAG, 0);
		usedWhistle = PlayerPrefs.GetInt (USED_WHISTLE_TAG, 0);
		usedBrake = PlayerPrefs.GetInt (USED_BRAKE_TAG, 0);
		notBrakeDistance = PlayerPrefs.GetInt (NOT_BRAKE_DISTANCE_TAG, 0);
		coinEarn = PlayerPrefs.GetInt (COIN_EARN_TAG, 0);
		magnetEarn = PlayerPrefs.GetInt (MAGNET_EARN_TAG, 0);
		numberWhistle = PlayerPrefs.GetInt (NUMBER_WHISTLE_TAG, 0);
		mission = PlayerPrefs.GetInt (MISSION_TAG, 1);
		nitroDuration = PlayerPrefs.GetFloat (NITRO_DURATION_TAG, 0);
		maxSpeedTime = PlayerPrefs.GetFloat (MAX_SPEED_TIME_TAG, 0);
		playDuration = PlayerPrefs.GetFloat (PLAY_DURATION_TAG, 0);
		isCarNewUnlocked = PlayerPrefs.GetInt (CAR_NEW_UNLOCKED_TAG, 0);
		isRossoUnlocked = PlayerPrefs.GetInt (ROSSO_UNLOCKED_TAG, 0);
		isVeyronUnlocked = PlayerPrefs.GetInt (VEYRON_UNLOCKED_TAG, 0);
		isCorvetteUnlocked = PlayerPrefs.GetInt (CORVETTE_UNLOCKED_TAG, 0);
		isHummerUnlocked = PlayerPrefs.GetInt (HUMMER_UNLOCKED_TAG, 0);
	}

	public override void saveAll ()
	{
		// Each field goes to the key load reads it from, so a new field must be added to load,
		// saveAll and saveDefaultValue.
		PlayerPrefs.SetInt (COIN_TAG, coin);
		PlayerPrefs.SetInt (SCORE_TAG, score);
		PlayerPrefs.SetInt (DISTANCE_TAG, distance);
		PlayerPrefs.SetInt (USED_WHISTLE_TAG, usedWhistle);
		PlayerPrefs.SetInt (USED_BRAKE_TAG, usedBrake);
		PlayerPrefs.SetInt (NOT_BRAKE_DISTANCE_TAG, notBrakeDistance);
		PlayerPrefs.SetInt (COIN_EARN_TAG, coinEarn);
		PlayerPrefs.SetInt (MAGNET_EARN_TAG, magnetEarn);
		PlayerPrefs.SetInt (NUMBER_WHISTLE_TAG, numberWhistle);
		PlayerPrefs.SetInt (MISSION_TAG, mission);
		PlayerPrefs.SetFloat (NITRO_DURATION_TAG, nitroDuration);
		PlayerPrefs.SetFloat (MAX_SPEED_TIME_TAG, maxSpeedTime);
		PlayerPrefs.SetFloat (PLAY_DURATION_TAG, playDuration);
		PlayerPrefs.SetInt (CAR_NEW_UNLOCKED_TAG, isCarNewUnlocked);
		PlayerPrefs.SetInt (ROSSO_UNLOCKED_TAG, isRossoUnlocked);
		PlayerPrefs.SetInt (VEYRON_UNLOCKED_TAG, isVeyronUnlocked);
		PlayerPrefs.SetInt (CORVETTE_UNLOCKED_TAG, isCorvetteUnlocked);
		PlayerPrefs.SetInt (HUMMER_UNLOCKED_TAG, isHummerUnlocked);
		// Writes everything set above to storage at once.
		PlayerPrefs.Save ();
	}
}
