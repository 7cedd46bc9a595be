/*
 * Checks game rules mostly outside a race: sub-mission goals per level, the last level's reward,
 * achievement thresholds and the lane pool, plus short races for lane sharing, the magnet pull and
 * the multiply item. The rule objects are built from a UserProfile whose values come from the
 * preference strings given to Play, so each test sets only the prefs its rule reads. The magnet
 * test spawns its own coins beside the car through Coin.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Theory]
    [InlineData(1, "distance=99", 1, false)]
    [InlineData(1, "distance=100", 1, true)]
    [InlineData(4, "notBrakeDistance=999", 2, false)]
    [InlineData(4, "notBrakeDistance=1000", 2, true)]
    [InlineData(10, "notBrakeDistance=9999", 2, false)]
    [InlineData(10, "notBrakeDistance=10000", 2, true)]
    [InlineData(4, "nitroDuration=19.9", 1, false)]
    [InlineData(4, "nitroDuration=20", 1, true)]
    [InlineData(2, "maxSpeedTime=3", 3, true)]
    [InlineData(2, "coinEarn=49", 1, false)]
    [InlineData(6, "magnetEarn=1", 2, true)]
    [InlineData(3, "usedWhistle=2", 1, false)]
    [InlineData(3, "usedBrake=5", 3, true)]
    [InlineData(5, "isCarNewUnlocked=0", 1, false)]
    [InlineData(5, "isHummerUnlocked=1", 1, true)]
    [InlineData(20, "coin=999999", 3, false)]
    [InlineData(20, "coin=1000000", 3, true)]
    public void A_sub_mission_is_met_when_its_total_reaches_the_number_in_its_text(int level, string total, int subMission, bool met)
    {
        using Play play = new Play("mission=" + level, total);
        MissionManager missions = new MissionManager(new UserProfile());
        // Array slots 0 to 2 match the subMission column 1 to 3.
        bool[] completed = { missions.IsCompletedSubMission_1, missions.IsCompletedSubMission_2, missions.IsCompletedSubMission_3 };
        Assert.Equal(met, completed[subMission - 1]);
    }

    [Fact]
    public void Unlock_all_cars_needs_all_five_and_the_last_level_is_rewarded_to_a_level_with_no_missions()
    {
        // Level 20 with four cars unlocked is not completed; adding the Hummer completes it.
        string[] all = { "mission=20", "distance=100000", "coin=1000000", "isCarNewUnlocked=1", "isRossoUnlocked=1", "isVeyronUnlocked=1", "isCorvetteUnlocked=1" };
        using (Play play = new Play(all))
            Assert.False(new MissionManager(new UserProfile()).isMissionCompleted());
        using (Play play = new Play(all.Append("isHummerUnlocked=1").ToArray()))
        {
            UserProfile profile = new UserProfile();
            MissionManager missions = new MissionManager(profile);
            Assert.True(missions.isMissionCompleted());
            // Claiming the reward stores level 21, where no sub-mission is met.
            missions.getReward();
            Assert.Equal("21", play.Pref("mission"));
            Assert.False(missions.IsCompletedSubMission_1 || missions.IsCompletedSubMission_2 || missions.IsCompletedSubMission_3);
        }
        // These rows rise by 0.5 per level: 1 at level 1, 1.5 at 2 and 3 at 5.
        Assert.Equal(1f, MissionManager.getScoreMultiplier(1));
        Assert.Equal(1.5f, MissionManager.getScoreMultiplier(2));
        Assert.Equal(3f, MissionManager.getScoreMultiplier(5));
    }

    [Fact]
    public void Achievement_thresholds_are_strict_and_legend_driver_needs_the_other_fourteen()
    {
        using Play play = new Play("distance=2000", "coinEarn=1500", "isVeyronUnlocked=1", "playDuration=1800.5");
        AchievementProfile achievements = new AchievementProfile();
        UserProfile profile = new UserProfile();
        new AchievementManager(achievements, profile);
        // Distance 2000 does not earn DriveLicense, while coinEarn 1500 earns two of the three
        // spending tiers.
        Assert.Equal(0, achievements.DriveLicense);
        Assert.Equal(new[] { 1, 1, 0 }, new[] { achievements.Spender, achievements.BigSpender, achievements.Giant });
        Assert.Equal(1, achievements.Collector_1);
        Assert.Equal(0, achievements.Collector_2);
        Assert.Equal(1, achievements.TimeKiller);
        profile.Distance = 20001;
        profile.CoinEarn = 2001;
        profile.PlayDuration = 3601;
        profile.IsCorvetteUnlocked = true;
        profile.IsHummerUnlocked = true;
        // A second manager checks the same achievement profile against the raised totals.
        AchievementManager manager = new AchievementManager(achievements, profile);
        Assert.Equal(1, achievements.GodLike);
        Assert.Equal(1, achievements.LegendDriver);
        // Claiming LegendDriver pays 5000 coins and moves its stored value from 1 to 2.
        manager.getReward(AchievementManager.ACHIEVEMENT.LEGEND_DRIVER);
        Assert.Equal("5000", play.Pref("coin"));
        Assert.Equal("2", play.Pref("legendDriver"));
    }

    [Fact]
    public void Rows_and_cars_never_share_a_lane_and_lanes_given_back_are_handed_out_again()
    {
        using Play play = new Play("isFirstTime=0", "isCorvetteUnlocked=1");
        // Seed 3 in the Corvette is stepped for 1500 frames of 0.02 s, 30 s in all.
        play.Run("seed 3\nscene ActionPhaseScene\nwait 0.1\ntap 50 700\ntap 50 700\nwait 0.1\ntap 670 340\nwait 3.2");
        HashSet<GameObject> cars = new HashSet<GameObject>();
        HashSet<float> carLanes = new HashSet<float>();
        for (int step = 0; step < 1500; step++)
        {
            play.Run("wait 0.02");
            GameObject[] onRoad = GameObject.FindGameObjectsWithTag("Untagged");
            GameObject[] enemies = onRoad.Where(o => o.name == "Enemy").ToArray();
            // No two live enemies hold the same lane ID.
            Assert.Equal(enemies.Length, enemies.Select(e => e.GetComponent<EnemyCarController>().getID()).Distinct().Count());
            ItemController[] items = onRoad.Select(o => o.GetComponent<ItemController>()).Where(c => c != null).ToArray();
            // Items sharing an ID all sit at one x, so a row of items never spans two lanes.
            Assert.All(items.GroupBy(i => i.getID()), row => Assert.Single(row.Select(i => i.transform.position.x).Distinct()));
            cars.UnionWith(enemies);
            carLanes.UnionWith(enemies.Select(e => e.transform.position.x));
        }
        Assert.True(cars.Count > 3);
        // More than three cars pass over only three x positions, so lanes given back are used
        // again.
        Assert.Equal(3, carLanes.Count);
        Assert.Equal(Game.GAME_STATE.RUNNING, RaceTests.Game.gameState);
    }

    [Fact]
    public void The_lane_pool_never_holds_a_lane_twice()
    {
        using Play play = new Play();
        ID_Pool pool = new ID_Pool(3);
        // A pool of 3 hands out 0, 1 and 2 in some order, then -1 once empty.
        int[] lanes = { pool.allocateID(), pool.allocateID(), pool.allocateID() };
        Assert.Equal(new[] { 0, 1, 2 }, lanes.OrderBy(l => l));
        Assert.Equal(-1, pool.allocateID());
        // Giving lane 1 back twice still yields only one more lane before -1.
        pool.addID(1);
        pool.addID(1);
        Assert.Equal(1, pool.allocateID());
        Assert.Equal(-1, pool.allocateID());
    }

    [Fact]
    public void The_magnet_pulls_coins_within_half_a_unit_by_a_quarter_of_the_gap()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(RaceTests.Race(9) + "wait 11");
        Assert.Equal(BaseItem.ITEM_NAME.MAGNET, RaceTests.Car.item.itemUsing);
        Vector3 car = RaceTests.Car.transform.position;
        // Both coins sit 0.1 to the side; the near one is 0.4 ahead and the far one 0.6, on either
        // side of the half-unit reach.
        GameObject near = Coin(car + new Vector3(0.1f, 0, 0.4f)), far = Coin(car + new Vector3(0.1f, 0, 0.6f));
        play.Run("wait 0.02");
        // One frame takes a quarter of the 0.1 gap off the near coin, leaving 0.075, measured from
        // the car's new x; the far coin stays at car.x + 0.1.
        Assert.Equal(0.1f * 0.75f, near.transform.position.x - RaceTests.Car.transform.position.x, 3);
        Assert.Equal(car.x + 0.1f, far.transform.position.x, 5);
    }

    static GameObject Coin(Vector3 position)
    {
        // Loads the coin prefab from Resources and adds an ItemController so the magnet can act on
        // it.
        GameObject coin = (GameObject)Object.Instantiate(Resources.Load<GameObject>(BaseItem.getItemPrefab(BaseItem.ITEM_NAME.COIN)));
        coin.name = "Coin";
        coin.AddComponent<ItemController>();
        coin.transform.position = position;
        return coin;
    }

    [Fact]
    public void Multiply_doubles_the_score_gathered_while_it_lasts()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(RaceTests.Race(2) + "wait 11");
        Assert.Equal(BaseItem.ITEM_NAME.MULTIPLY, RaceTests.Car.item.itemUsing);
        float score = RaceTests.Game.score, meter = RaceTests.Game.meter;
        play.Run("wait 0.5");
        // Over 0.5 s the score grows by twice the metres driven, so 12 m gives 24 points.
        Assert.Equal(2 * (RaceTests.Game.meter - meter), RaceTests.Game.score - score, 2);
    }
}
