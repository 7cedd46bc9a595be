/*
 * Keeps a three-step state for each of fifteen achievements and stores them in Unity's PlayerPrefs
 * under one key each. States live in STATE fields but are read and written as the ints 0, 1 and 2
 * through the properties, which is the form both PlayerPrefs and AchievementManager use. The base
 * constructor calls load, so a new instance already holds the stored values. saveDefaultValue
 * resets every state to 0 and writes it out, and saveAll must be called after changes for them to
 * persist.
 */
using UnityEngine;

public class AchievementProfile : ProfileManager {
	/// <summary>
	/// NOT_CLAIM, CLAIM_NOT_REWARD and REWARDED map to 0, 1 and 2 in stateToInt and intToState.
	/// </summary>
	public enum STATE {
		NOT_CLAIM,
		CLAIM_NOT_REWARD,
		REWARDED
	}

	public static string DRIVE_LICENSE_TAG = "driveLicense";
	private STATE driveLicense;
	/// <summary>
	/// Setting any int other than 0, 1 or 2 stores NOT_CLAIM, so writing 5 and reading back gives
	/// 0.
	/// </summary>
	public int DriveLicense {
		get { return stateToInt(driveLicense); }
		set { driveLicense = intToState(value); }
	}

	public static string CAR_NOVICE_TAG = "carNovice";
	private STATE carNovice;
	public int CarNovice {
		get { return stateToInt(carNovice); }
		set { carNovice = intToState(value); }
	}

	public static string CAR_VETERAN_TAG = "carVeteran";
	private STATE carVeteran;
	public int CarVeteran {
		get { return stateToInt(carVeteran); }
		set { carVeteran = intToState(value); }
	}

	public static string PROFESSIONAL_DRIVER_TAG = "professionalDriver";
	private STATE professionalDriver;
	public int ProfessionalDriver {
		get { return stateToInt(professionalDriver); }
		set { professionalDriver = intToState(value); }
	}

	public static string CHAMPION_DRIVER_TAG = "championDriver";
	private STATE championDriver;
	public int ChampionDriver {
		get { return stateToInt(championDriver); }
		set { championDriver = intToState(value); }
	}

	public static string GOD_LIKE_TAG = "godLike";
	private STATE godLike;
	public int GodLike {
		get { return stateToInt(godLike); }
		set { godLike = intToState(value); }
	}

	public static string TIME_KILLER_TAG = "timeKiller";
	private STATE timeKiller;
	public int TimeKiller {
		get { return stateToInt(timeKiller); }
		set { timeKiller = intToState(value); }
	}

	public static string SUPER_TIME_KILLER_TAG = "superTimeKiller";
	private STATE superTimeKiller;
	public int SuperTimeKiller {
		get { return stateToInt(superTimeKiller); }
		set { superTimeKiller = intToState(value); }
	}

	public static string SPENDER_TAG = "spender";
	private STATE spender;
	public int Spender {
		get { return stateToInt(spender); }
		set { spender = intToState(value); }
	}

	public static string BIG_SPENDER_TAG = "bigSpender";
	private STATE bigSpender;
	public int BigSpender {
		get { return stateToInt(bigSpender); }
		set { bigSpender = intToState(value); }
	}

	public static string COLLECTOR_1_TAG = "collector_1";
	private STATE collector_1;
	public int Collector_1 {
		get { return stateToInt(collector_1); }
		set { collector_1 = intToState(value); }
	}

	public static string COLLECTOR_2_TAG = "collector_2";
	private STATE collector_2;
	public int Collector_2 {
		get { return stateToInt(collector_2); }
		set { collector_2 = intToState(value); }
	}

	public static string GIANT_TAG = "giant";
	private STATE giant;
	public int Giant {
		get { return stateToInt(giant); }
		set { giant = intToState(value); }
	}

	public static string COLLECTOR_3_TAG = "collector_3";
	private STATE collector_3;
	public int Collector_3 {
		get { return stateToInt(collector_3); }
		set { collector_3 = intToState(value); }
	}

	public static string LEGEND_DRIVER_TAG = "legendDriver";
	private STATE legendDriver;
	public int LegendDriver {
		get { return stateToInt(legendDriver); }
		set { legendDriver = intToState(value); }
	}

	/// <summary>
	/// Writes the fields directly rather than through the properties, then persists all fifteen
	/// keys.
	/// </summary>
	public override void saveDefaultValue ()
	{
		driveLicense = STATE.NOT_CLAIM;
		carNovice = STATE.NOT_CLAIM;
		carVeteran = STATE.NOT_CLAIM;
		professionalDriver = STATE.NOT_CLAIM;
		championDriver = STATE.NOT_CLAIM;
		godLike = STATE.NOT_CLAIM;
		timeKiller = STATE.NOT_CLAIM;
		superTimeKiller = STATE.NOT_CLAIM;
		spender = STATE.NOT_CLAIM;
		bigSpender = STATE.NOT_CLAIM;
		collector_1 = STATE.NOT_CLAIM;
		collector_2 = STATE.NOT_CLAIM;
		giant = STATE.NOT_CLAIM;
		collector_3 = STATE.NOT_CLAIM;
		legendDriver = STATE.NOT_CLAIM;

		saveAll ();

	}

	/// <summary>
	/// A missing key defaults to 0, and an out-of-range stored value such as 3 is turned into
	/// NOT_CLAIM by the property setter, so each loaded state is one of the three values.
	/// </summary>
	public override void load ()
	{
		DriveLicense = PlayerPrefs.GetInt(DRIVE_LICENSE_TAG,0);
		CarNovice = PlayerPrefs.GetInt(CAR_NOVICE_TAG,0);
		CarVeteran = PlayerPrefs.GetInt(CAR_VETERAN_TAG,0);
		ProfessionalDriver = PlayerPrefs.GetInt(PROFESSIONAL_DRIVER_TAG,0);
		ChampionDriver = PlayerPrefs.GetInt(CHAMPION_DRIVER_TAG,0);
		GodLike = PlayerPrefs.GetInt(GOD_LIKE_TAG,0);
		TimeKiller = PlayerPrefs.GetInt(TIME_KILLER_TAG,0);
		SuperTimeKiller = PlayerPrefs.GetInt(SUPER_TIME_KILLER_TAG,0);
		Spender = PlayerPrefs.GetInt(SPENDER_TAG,0);
		BigSpender = PlayerPrefs.GetInt(BIG_SPENDER_TAG,0);
		Collector_1 = PlayerPrefs.GetInt(COLLECTOR_1_TAG,0);
		Collector_2 = PlayerPrefs.GetInt(COLLECTOR_2_TAG,0);
		Giant = PlayerPrefs.GetInt(GIANT_TAG,0);
		Collector_3 = PlayerPrefs.GetInt(COLLECTOR_3_TAG,0);
		LegendDriver = PlayerPrefs.GetInt(LEGEND_DRIVER_TAG,0);
	}

	/// <summary>
	/// Writes every key and then calls PlayerPrefs.Save, so a single changed state still rewrites
	/// all fifteen entries.
	/// </summary>
	public override void saveAll ()
	{
		PlayerPrefs.SetInt(DRIVE_LICENSE_TAG,DriveLicense);
		PlayerPrefs.SetInt(CAR_NOVICE_TAG,CarNovice);
		PlayerPrefs.SetInt(CAR_VETERAN_TAG,CarVeteran);
		PlayerPrefs.SetInt(PROFESSIONAL_DRIVER_TAG,ProfessionalDriver);
		PlayerPrefs.SetInt(CHAMPION_DRIVER_TAG,ChampionDriver);
		PlayerPrefs.SetInt(GOD_LIKE_TAG,GodLike);
		PlayerPrefs.SetInt(TIME_KILLER_TAG,TimeKiller);
		PlayerPrefs.SetInt(SUPER_TIME_KILLER_TAG,SuperTimeKiller);
		PlayerPrefs.SetInt(SPENDER_TAG,Spender);
		PlayerPrefs.SetInt(BIG_SPENDER_TAG,BigSpender);
		PlayerPrefs.SetInt(COLLECTOR_1_TAG,Collector_1);
		PlayerPrefs.SetInt(COLLECTOR_2_TAG,Collector_2);
		PlayerPrefs.SetInt(GIANT_TAG,Giant);
		PlayerPrefs.SetInt(COLLECTOR_3_TAG,Collector_3);
		PlayerPrefs.SetInt(LEGEND_DRIVER_TAG,LegendDriver);

		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Checks fourteen achievements, leaving out LegendDriver, which AchievementManager grants from
	/// this result; a state of 1 counts as well as 2, so rewards need not have been collected.
	/// </summary>
	public bool isUnlockAllAchievement(){
		if(
			DriveLicense != 0 &&
			CarNovice != 0 &&
			CarVeteran != 0 &&
			ProfessionalDriver != 0 &&
			ChampionDriver != 0 &&
			GodLike != 0 &&
			TimeKiller != 0 &&
			SuperTimeKiller != 0 &&
			Spender != 0 &&
			BigSpender != 0 &&
			Collector_1 != 0 &&
			Collector_2 != 0 &&
			Collector_3 != 0 &&
			Giant != 0)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Reverse of intToState; the default branch is not reached for a declared STATE but yields 0
	/// for an undefined value cast to STATE.
	/// </summary>
	public int stateToInt(STATE state){
		switch (state) {
		case STATE.NOT_CLAIM:
			return 0;
		case STATE.CLAIM_NOT_REWARD:
			return 1;
		case STATE.REWARDED:
			return 2;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Any value outside 0 to 2, including negatives, gives NOT_CLAIM rather than an error.
	/// </summary>
	public STATE intToState(int value){

		switch (value) {
		case 0:
			return STATE.NOT_CLAIM;
		case 1:
			return STATE.CLAIM_NOT_REWARD;
		case 2:
			return STATE.REWARDED;
		default:
			return STATE.NOT_CLAIM;
		}
	}

	/// <summary>
	/// Index order matches the AchievementManager.ACHIEVEMENT enum, 0 for driveLicense up to 14 for
	/// legendDriver; any other index, such as 15 for NOTHING, returns the driveLicense state.
	/// </summary>
	public STATE getAchievementID(int id){
		switch (id) {
		case 0:
			return driveLicense;
		case 1:
			return carNovice;
		case 2:
			return carVeteran;
		case 3:
			return professionalDriver;
		case 4:
			return championDriver;
		case 5:
			return godLike;
		case 6:
			return timeKiller;
		case 7:
			return superTimeKiller;
		case 8:
			return spender;
		case 9:
			return bigSpender;
		case 10:
			return collector_1;
		case 11:
			return collector_2;
		case 12:
			return giant;
		case 13:
			return collector_3;
		case 14:
			return legendDriver;
		default:
			return driveLicense;
		}
	}
}
