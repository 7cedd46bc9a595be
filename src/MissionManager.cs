using UnityEngine;

/// <summary>
/// Rules of the mission levels. Each sub-mission is checked against the profile totals that
/// CarController.saveProfile keeps, using the number in the level's text from MissionDescription.
/// </summary>
public class MissionManager
{
	private UserProfile userProfile;

	public MissionManager(UserProfile userProfile)
	{
		this.userProfile = userProfile;
	}

	public bool IsCompletedSubMission_1 {
		get { return isCompleted(getDescription().getSubMis1()); }
	}

	public bool IsCompletedSubMission_2 {
		get { return isCompleted(getDescription().getSubMis2()); }
	}

	public bool IsCompletedSubMission_3 {
		get { return isCompleted(getDescription().getSubMis3()); }
	}

	public bool isMissionCompleted()
	{
		return IsCompletedSubMission_1 && IsCompletedSubMission_2 && IsCompletedSubMission_3;
	}

	/// <summary>
	/// Moves the profile to the next level and saves it.
	/// </summary>
	public void getReward()
	{
		userProfile.Mission++;
		userProfile.saveAll();
	}

	/// <summary>
	/// 1 at level 1, then 0.5 more for each level: 1.5 at level 2, 3 at level 5.
	/// </summary>
	public static float getScoreMultiplier(int mission)
	{
		return 1 + 0.5f * (mission - 1);
	}

	/// <summary>
	/// A fresh description each time, so a level with no text (past 20) has no sub-missions.
	/// </summary>
	private MissionDescription getDescription()
	{
		MissionDescription description = new MissionDescription();
		description.refreshMission(userProfile.Mission);
		return description;
	}

	/// <summary>
	/// A sub-mission is met when its total reaches the text's number: ONCE and A count 1, TWICE 2,
	/// ALL (cars) 5, and "10.000M" is 10000 metres.
	/// </summary>
	private bool isCompleted(string subMission)
	{
		if (subMission == null)
			return false;
		float target = 0;
		foreach (string word in subMission.Split(' '))
		{
			string number = word.Replace(".", "").TrimEnd('M');
			if (word == "ONCE" || word == "A")
				target = 1;
			else if (word == "TWICE")
				target = 2;
			else if (word == "ALL")
				target = 5;
			else if (number.Length > 0 && char.IsDigit(number[0]))
				target = float.Parse(number);
		}
		return getTotal(subMission) >= target;
	}

	private float getTotal(string subMission)
	{
		if (subMission.StartsWith("DRIVE"))
			return subMission.Contains("WITHOUT BRAKE") ? userProfile.NotBrakeDistance : userProfile.Distance;
		if (subMission.Contains("BRAKE"))
			return userProfile.UsedBrake;
		if (subMission.Contains("WHISTLE"))
			return userProfile.UsedWhistle;
		if (subMission.Contains("NITRO"))
			return userProfile.NitroDuration;
		if (subMission.Contains("MAX SPEED"))
			return userProfile.MaxSpeedTime;
		if (subMission.Contains("MAGNET"))
			return userProfile.MagnetEarn;
		if (subMission.StartsWith("HAVE"))
			return userProfile.Coin;
		if (subMission.StartsWith("UNLOCK"))
			return (userProfile.IsCarNewUnlocked ? 1 : 0) + (userProfile.IsRossoUnlocked ? 1 : 0) + (userProfile.IsVeyronUnlocked ? 1 : 0)
				+ (userProfile.IsCorvetteUnlocked ? 1 : 0) + (userProfile.IsHummerUnlocked ? 1 : 0);
		return userProfile.CoinEarn;
	}
}
