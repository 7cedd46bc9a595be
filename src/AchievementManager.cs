/*
 * Turns the progress totals held in a UserProfile into achievement states kept in an
 * AchievementProfile, then pays coins for them. checkAchievement compares distance, play duration,
 * coins earned and three car unlock flags with fixed thresholds. For each achievement still at 0,
 * it calls saveAchievement to move it to 1. getReward adds that achievement's coin bonus to the
 * user's coins and moves it to 2. Both profiles are held by reference and shared with the caller,
 * and each state change is written out at once through the profile's saveAll.
 */
using UnityEngine;

public class AchievementManager{
	/// <summary>
	/// The same key strings that AchievementProfile uses for its stored states.
	/// </summary>
	public static string DRIVE_LICENSE_TAG = "driveLicense";
	public static string CAR_NOVICE_TAG = "carNovice";
	public static string CAR_VETERAN_TAG = "carVeteran";
	public static string PROFESSIONAL_DRIVER_TAG = "professionalDriver";
	public static string CHAMPION_DRIVER_TAG = "championDriver";
	public static string GOD_LIKE_TAG = "godLike";
	public static string TIME_KILLER_TAG = "timeKiller";
	public static string SUPER_TIME_KILLER_TAG = "superTimeKiller";
	public static string SPENDER_TAG = "spender";
	public static string BIG_SPENDER_TAG = "bigSpender";
	public static string COLLECTOR_1_TAG = "collector_1";
	public static string COLLECTOR_2_TAG = "collector_2";
	public static string GIANT_TAG = "giant";
	public static string COLLECTOR_3_TAG = "collector_3";
	public static string LEGEND_DRIVER_TAG = "legendDriver";

	public AchievementProfile achievementProfile;
	public UserProfile userProfile;

	/// <summary>
	/// Declared in the same order as the indices that AchievementProfile.getAchievementID accepts,
	/// so DRIVE_LICENSE is 0 and LEGEND_DRIVER is 14; NOTHING is 15 and has no stored state of its
	/// own.
	/// </summary>
	public enum ACHIEVEMENT{
			DRIVE_LICENSE, CAR_NOVICE, CAR_VETERAN, PROFESSIONAL_DRIVER, CHAMPION_DRIVER, GOD_LIKE, TIME_KILLER, SUPER_TIME_KILLER,
			SPENDER, BIG_SPENDER, COLLECTOR_1, COLLECTOR_2, GIANT, COLLECTOR_3, LEGEND_DRIVER, NOTHING
	}

	// Use this for initialization
	public AchievementManager ( AchievementProfile achievementProfile, UserProfile userProfile) {
		this.achievementProfile = achievementProfile;
		this.userProfile = userProfile;
		// Runs the check once on construction, so any thresholds already passed are marked as soon
		// as the manager exists.
		checkAchievement ();
	}

	/// <summary>
	/// Fixed coin payout per achievement, used by getReward; LEGEND_DRIVER pays 5000, and NOTHING
	/// or any other value falls to the default of 100.
	/// </summary>
	private static int getCoinBonus(ACHIEVEMENT achievement){
		switch (achievement) {
		case ACHIEVEMENT.DRIVE_LICENSE:
			return 100;
		case ACHIEVEMENT.CAR_NOVICE:
			return 200;
		case ACHIEVEMENT.CAR_VETERAN:
			return 500;
		case ACHIEVEMENT.PROFESSIONAL_DRIVER:
			return 1000;
		case ACHIEVEMENT.CHAMPION_DRIVER:
			return 1500;
		case ACHIEVEMENT.GOD_LIKE:
			return 2000;
		case ACHIEVEMENT.TIME_KILLER:
			return 250;
		case ACHIEVEMENT.SUPER_TIME_KILLER:
			return 500;
		case ACHIEVEMENT.SPENDER:
			return 100;
		case ACHIEVEMENT.BIG_SPENDER:
			return 200;
		case ACHIEVEMENT.COLLECTOR_1:
			return 200;
		case ACHIEVEMENT.COLLECTOR_2:
			return 200;
		case ACHIEVEMENT.GIANT:
			return 300;
		case ACHIEVEMENT.COLLECTOR_3:
			return 500;
		case ACHIEVEMENT.LEGEND_DRIVER:
			return 5000;
		default:
			return 100;
		}
	}

	/// <summary>
	/// Each test is skipped unless the stored state is 0, so an achievement already at 1 or 2 is
	/// never reset; the comparisons are strict, so a distance of exactly 2000 does not grant
	/// DRIVE_LICENSE.
	/// </summary>
	public void checkAchievement(){
		// Distance tiers are independent checks, not else-if, so a single call with a distance of
		// 6000 and all states at 0 saves both DRIVE_LICENSE and CAR_NOVICE, while CAR_VETERAN,
		// which needs more than 7000, stays at 0.
		if( achievementProfile.DriveLicense == 0 && userProfile.Distance > 2000)
			saveAchievement(ACHIEVEMENT.DRIVE_LICENSE);

		if( achievementProfile.CarNovice == 0 && userProfile.Distance > 5000)
			saveAchievement(ACHIEVEMENT.CAR_NOVICE);

		if( achievementProfile.CarVeteran == 0 && userProfile.Distance > 7000)
			saveAchievement(ACHIEVEMENT.CAR_VETERAN);

		if( achievementProfile.ProfessionalDriver == 0 && userProfile.Distance > 10000)
			saveAchievement(ACHIEVEMENT.PROFESSIONAL_DRIVER);

		if( achievementProfile.ChampionDriver == 0 && userProfile.Distance > 15000)
			saveAchievement(ACHIEVEMENT.CHAMPION_DRIVER);

		if( achievementProfile.GodLike == 0 && userProfile.Distance > 20000)
			saveAchievement(ACHIEVEMENT.GOD_LIKE);

		if( achievementProfile.TimeKiller == 0 && userProfile.PlayDuration > 1800)
			saveAchievement(ACHIEVEMENT.TIME_KILLER);

		if( achievementProfile.SuperTimeKiller == 0 && userProfile.PlayDuration > 3600)
			saveAchievement(ACHIEVEMENT.SUPER_TIME_KILLER);

		// Coin tiers read CoinEarn, not the Coin balance that getReward adds to.
		if( achievementProfile.Spender == 0 && userProfile.CoinEarn > 500)
			saveAchievement(ACHIEVEMENT.SPENDER);

		if( achievementProfile.BigSpender == 0 && userProfile.CoinEarn > 1000)
			saveAchievement(ACHIEVEMENT.BIG_SPENDER);

		if( achievementProfile.Giant == 0 && userProfile.CoinEarn > 2000)
			saveAchievement(ACHIEVEMENT.GIANT);

		if ( achievementProfile.Collector_1 == 0 && userProfile.IsVeyronUnlocked )
			saveAchievement(ACHIEVEMENT.COLLECTOR_1);

		if ( achievementProfile.Collector_2 == 0 && userProfile.IsCorvetteUnlocked )
			saveAchievement(ACHIEVEMENT.COLLECTOR_2);

		if ( achievementProfile.Collector_3 == 0 && userProfile.IsHummerUnlocked )
			saveAchievement(ACHIEVEMENT.COLLECTOR_3);

		// Kept last because isUnlockAllAchievement reads states set earlier in this same call, so
		// the final one of the other fourteen achievements and LEGEND_DRIVER can be granted
		// together.
		if( achievementProfile.LegendDriver == 0 && achievementProfile.isUnlockAllAchievement())
			saveAchievement(ACHIEVEMENT.LEGEND_DRIVER);



	}

	/// <summary>
	/// Moves one achievement to state 1 and saves the whole achievement profile; NOTHING hits the
	/// default and changes nothing. Each call writes all fifteen keys, so a check that grants
	/// several achievements saves several times.
	/// </summary>
	public void saveAchievement(ACHIEVEMENT achievement){
		switch (achievement) {
		case ACHIEVEMENT.DRIVE_LICENSE:
			achievementProfile.DriveLicense = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.CAR_NOVICE:
			achievementProfile.CarNovice = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.CAR_VETERAN:
			achievementProfile.CarVeteran = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.PROFESSIONAL_DRIVER:
			achievementProfile.ProfessionalDriver = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.CHAMPION_DRIVER:
			achievementProfile.ChampionDriver = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.GOD_LIKE:
			achievementProfile.GodLike = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.TIME_KILLER:
			achievementProfile.TimeKiller = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.SUPER_TIME_KILLER:
			achievementProfile.SuperTimeKiller = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.SPENDER:
			achievementProfile.Spender = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.BIG_SPENDER:
			achievementProfile.BigSpender = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.COLLECTOR_1:
			achievementProfile.Collector_1 = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.COLLECTOR_2:
			achievementProfile.Collector_2 = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.GIANT:
			achievementProfile.Giant = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.COLLECTOR_3:
			achievementProfile.Collector_3 = 1;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.LEGEND_DRIVER:
			achievementProfile.LegendDriver = 1;
			achievementProfile.saveAll();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The coin bonus is added and the user profile saved before the achievement state is moved to
	/// 2, and the bonus is paid whatever the current state is, including NOTHING, which pays 100
	/// but changes no state.
	/// </summary>
	public void getReward(ACHIEVEMENT achievement){
		userProfile.Coin += getCoinBonus(achievement);
		userProfile.saveAll();
		switch (achievement) {
		case ACHIEVEMENT.DRIVE_LICENSE:
			achievementProfile.DriveLicense = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.CAR_NOVICE:
			achievementProfile.CarNovice = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.CAR_VETERAN:
			achievementProfile.CarVeteran = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.PROFESSIONAL_DRIVER:
			achievementProfile.ProfessionalDriver = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.CHAMPION_DRIVER:
			achievementProfile.ChampionDriver = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.GOD_LIKE:
			achievementProfile.GodLike = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.TIME_KILLER:
			achievementProfile.TimeKiller = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.SUPER_TIME_KILLER:
			achievementProfile.SuperTimeKiller = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.SPENDER:
			achievementProfile.Spender = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.BIG_SPENDER:
			achievementProfile.BigSpender = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.COLLECTOR_1:
			achievementProfile.Collector_1 = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.COLLECTOR_2:
			achievementProfile.Collector_2 = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.GIANT:
			achievementProfile.Giant = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.COLLECTOR_3:
			achievementProfile.Collector_3 = 2;
			achievementProfile.saveAll();
			break;
		case ACHIEVEMENT.LEGEND_DRIVER:
			achievementProfile.LegendDriver = 2;
			achievementProfile.saveAll();
			break;
		default:
			break;
		}
	}
}
