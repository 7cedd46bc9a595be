/*
 * Plays whole races under fixed seeds and checks the driving: the countdown, speed, camera and map
 * looping, weather by map section, tilt steering, pickups, nitro and brake, whistles, traffic
 * scoring and crash recovery. The Race string is the shared entry the other test classes use: it
 * seeds, loads the race scene, optionally picks a car and taps start, then allows 3.2 s for the
 * countdown. Game and Car look up the live GameManager and Player on every read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    // From the garage in the first car: the race is running 3.2 s later.
    public static string Race(int seed, string car = "") { return "seed " + seed + "\nscene ActionPhaseScene\nwait 0.1\n" + car + "tap 670 340\nwait 3.2\n"; }
    public const string SecondCar = "tap 650 700\nwait 0.1\n";

    public static Game Game { get { return Play.Find<Game>("GameManager"); } }
    public static CarController Car { get { return Play.Find<CarController>("Player"); } }
    /// <summary>
    /// Only active untagged objects come back, matched by exact name such as "Enemy" or
    /// "beach(Clone)".
    /// </summary>
    static GameObject[] Named(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name == name).ToArray(); }

    [Fact]
    public void The_race_counts_down_then_the_car_speeds_up_with_the_hud_and_the_map_loops()
    {
        using Play play = new Play("isFirstTime=0");
        // 0.1 s after start the count shows 3 and the speed label 20; each further second lowers
        // the count by one.
        play.Run("scene ActionPhaseScene\nwait 0.1\ntap 670 340\nwait 0.1");
        Assert.Contains("label \"3\"", play.Shown);
        Assert.Contains("label \"20\" 322,1152", play.Shown);
        play.Run("wait 1");
        Assert.Contains("label \"2\"", play.Shown);
        play.Run("wait 1");
        Assert.Contains("label \"1\"", play.Shown);
        // During the countdown the car is held at its start z of -0.45.
        Assert.Equal(-0.45f, Car.transform.position.z, 3);
        play.Run("wait 11");
        Assert.Equal(Game.GAME_STATE.RUNNING, Game.gameState);
        // After about 13 s the speed label has risen from 20 to 26.
        Assert.Contains("label \"26\" 322,1152", play.Shown);
        Assert.Contains("label \"0 - 0 - 10\" 30,128", play.Shown);
        Assert.Contains("label \"" + (int)Game.meter + "\" 570,128", play.Shown);
        Assert.True(Game.meter > 40);
        Assert.Contains("label \"" + (int)Game.score + "\" 570,48", play.Shown);
        Assert.Single(GUI.drawn, item => item.text == "lifeTexture");
        float camera = Camera.main.transform.position.z;
        // The camera trails the car by 0.25 to 0.27 units in z.
        Assert.InRange(camera, Car.transform.position.z - 0.27f, Car.transform.position.z - 0.25f);
        Assert.True(Game.mapManager.currentMapIndex > 0);
        // No beach piece is left behind the camera, so passed pieces do not stay on the road as
        // the map index advances.
        Assert.All(Named("beach(Clone)"), beach => Assert.True(beach.transform.position.z + 1.16f > camera));
    }

    [Theory]
    [InlineData(60, true, false)]
    [InlineData(87, true, false)]
    [InlineData(88, false, false)]
    [InlineData(125, false, true)]
    [InlineData(129, false, false)]
    [InlineData(148 + 56, true, false)]
    public void Snow_and_rain_fall_by_map_section(int mapIndex, bool snow, bool rain)
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(Race(1));
        // The index is written straight into the map manager, and one 0.02 s frame lets the
        // effects follow it.
        Game.mapManager.currentMapIndex = mapIndex;
        play.Run("wait 0.02");
        Assert.Equal(snow, Game.effectManager.snowFall.activeInHierarchy);
        Assert.Equal(rain, Game.effectManager.rain.activeInHierarchy);
    }

    // The Corvette turns about its y axis, so its yaw shows the tilt.
    [Fact]
    public void Tilting_steers_within_the_lanes_and_the_edge_bumps()
    {
        using Play play = new Play("isFirstTime=0", "isCorvetteUnlocked=1");
        // Two taps at 50,700 pick the Corvette; tilting 0.5 for 0.4 s moves it 0.03 to 0.05
        // sideways without reaching the edge.
        play.Run(Race(1, "tap 50 700\ntap 50 700\nwait 0.1\n") + "tilt 0.5\nwait 0.4");
        Assert.InRange(Car.transform.position.x, 0.03f, 0.05f);
        Assert.DoesNotContain("vibrate", play.Log);
        play.Run("wait 1");
        // One more second pins it at the edge, x 0.1, which plays the obstacle crash sound and
        // vibrates.
        Assert.Equal(0.1f, Car.transform.position.x, 4);
        Assert.Contains("Crash_Obstacle(Clone)", play.Sounds);
        Assert.Contains("vibrate", play.Log);
        play.Run("tilt 0.04\nwait 0.5");
        Assert.Equal(0.1f, Car.transform.position.x, 4);
        play.Run("tilt -0.5\nwait 2");
        Assert.Equal(-0.1f, Car.transform.position.x, 4);
        // Yaw reads 355 because eulerAngles wraps into 0 to 360, so turning 5 degrees the other
        // way gives 360 minus 5.
        Assert.Equal(355f, Car.transform.eulerAngles.y, 2);
        play.Run("tilt 0\nwait 3\ntilt 0.5\nwait 0.1");
        // After 3 s level, 0.1 s at tilt 0.5 gives 0.5 degrees of yaw; the opposite tilt reads
        // 359.5, which is -0.5 wrapped.
        Assert.Equal(0.5f, Car.transform.eulerAngles.y, 2);
        play.Run("tilt 0\nwait 3\ntilt -0.5\nwait 0.1");
        Assert.Equal(359.5f, Car.transform.eulerAngles.y, 2);
    }

    [Theory]
    [InlineData(6, 11, BaseItem.ITEM_NAME.NOTHING, null, null)]
    [InlineData(4, 11, BaseItem.ITEM_NAME.STAR, "starIcon", "5")]
    [InlineData(4, 21.5, BaseItem.ITEM_NAME.MAGNET, "magnetIcon", "20")]
    [InlineData(2, 11, BaseItem.ITEM_NAME.MULTIPLY, "x2Icon", "10")]
    public void Items_in_the_cars_lane_are_picked_up_and_take_effect(int seed, double wait, BaseItem.ITEM_NAME item, string icon, string secondsLeft)
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(Race(seed) + "wait " + wait);
        Assert.Contains("Eat_Item(Clone)", play.Sounds);
        Assert.True(Game.effectManager.spark.activeInHierarchy);
        Assert.Equal(item, Car.item.itemUsing);
        if (item == BaseItem.ITEM_NAME.NOTHING)
        {
            Assert.True(Game.coin > 0);
            return;
        }
        // The active item's icon is drawn at 270,32 with its seconds left beside it: 5 for the
        // star, 20 for the magnet, 10 for multiply.
        Assert.Contains("texture " + icon + " 270,32 60x64", play.Shown);
        Assert.Contains("label \"" + secondsLeft + "\" 375,16", play.Shown);
    }

    [Fact]
    public void The_star_flashes_the_car_and_ends_after_6_s()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(Race(4) + "wait 10.4");
        Assert.Equal(BaseItem.ITEM_NAME.STAR, Car.item.itemUsing);
        Color[] flash = new Color[20];
        for (int i = 0; i < flash.Length; i++)
        {
            play.Run("wait 0.02");
            flash[i] = Car.renderer.material.color;
        }
        // Both a bright-red and a dark frame at full alpha appear among the 20 samples, which
        // shows the flashing.
        Assert.Contains(flash, color => color.a == 1 && color.r > 0.7f);
        Assert.Contains(flash, color => color.a == 1 && color.r < 0.4f);
        play.Run("wait 6");
        Assert.Equal(BaseItem.ITEM_NAME.NOTHING, Car.item.itemUsing);
        // Once the star ends, the alpha settles at 36/255, about 0.141.
        Assert.Equal(36 / 255f, Car.renderer.material.color.a, 3);
        Assert.DoesNotContain("starIcon", play.Shown);
    }

    [Fact]
    public void Nitro_and_brake_work_while_held_and_the_speed_comes_back()
    {
        using Play play = new Play("isFirstTime=0");
        // Holding at 360,1200 keeps nitro on; after 1 s the speed label reads 46 and the fast
        // engine sound replaces the normal one.
        play.Run(Race(1) + "press 360 1200\nwait 1");
        Assert.Equal(BaseItem.ITEM_STATE.USING, Car.carItem.nitroState);
        Assert.Contains("label \"46\" 322,1152", play.Shown);
        Assert.Contains("Move_Fast(Clone)", play.Sounds);
        Assert.DoesNotContain("Move_Normal(Clone)", play.Sounds);
        Assert.InRange(Car.nitroDuration, 0.98f, 1.02f);
        play.Run("release\nwait 0.4");
        Assert.Equal(BaseItem.ITEM_STATE.NOT_USE, Car.carItem.nitroState);
        // nitroDuration is kept after release, so it still holds the 1 s used.
        Assert.InRange(Car.nitroDuration, 0.98f, 1.02f);
        Assert.InRange(Car.movingVector.z, 20f, 21f);
        Assert.Contains("Move_Normal(Clone)", play.Sounds);
        float speed = Car.movingVector.z;
        // Holding at 640,700 brakes: the speed drops by exactly 5, the pressed brake image shows
        // and the drift sound plays.
        play.Run("press 640 700\nwait 1");
        Assert.Equal(BaseItem.ITEM_STATE.USING, Car.carItem.brakeState);
        Assert.Contains("texture brakeTextureClick", play.Shown);
        Assert.Contains("Drift(Clone)", play.Sounds);
        Assert.Equal(speed - 5, Car.movingVector.z, 2);
        play.Run("release\nwait 0.5");
        Assert.Equal(BaseItem.ITEM_STATE.NOT_USE, Car.carItem.brakeState);
        // The speed it comes back to took the speed-up that fell due while braking.
        Assert.Equal(speed + Car.accelerationVector.z, Car.movingVector.z);
        Assert.Equal(1, Car.usedBrake);
    }

    [Fact]
    public void A_whistle_from_stock_makes_a_near_car_pull_aside()
    {
        using Play play = new Play("isFirstTime=0", "numberWhistle=2");
        // With seed 18 a car is near at 11 s; the tap at 100,700 spends one of the 2 stored
        // whistles, and the label at 68,696 shows 1.
        play.Run(Race(18) + "wait 11\ntap 100 700\nwait 0.02");
        Assert.Equal("1", play.Pref("numberWhistle"));
        Assert.Contains("label \"1\" 68,696", play.Shown);
        Assert.Contains("Police(Clone)", play.Sounds);
        Assert.True(Car.carItem.isUseWhistle);
        play.Run("wait 0.5");
        Assert.Contains(Named("Enemy"), enemy => enemy.transform.position.x > 0.01f && enemy.transform.position.x < 0.09f);
        play.Run("wait 4.5");
        // The whistle wears off within 5 s of use, and usedWhistle counts it once.
        Assert.False(Car.carItem.isUseWhistle);
        Assert.Equal(1, Car.usedWhistle);
    }

    [Fact]
    public void Traffic_comes_after_10_s_and_passing_a_car_scores()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(Race(1) + "wait 9.8");
        Assert.Empty(Named("Enemy"));
        float score = 0;
        // The score is kept from the last frame before the first enemy appears, so the gain
        // measured below spans the pass.
        while (Named("Enemy").Length == 0)
        {
            score = Game.score;
            play.Run("wait 0.02");
        }
        play.Run("wait 0.2");
        Assert.Contains(Named("Enemy"), enemy => enemy.transform.position.z < Car.transform.position.z);
        // Across the 0.2 s pass the score rises by 15 to 17.
        Assert.InRange(Game.score - score, 15, 17);
    }

    [Fact]
    public void A_crash_explodes_saves_the_profile_takes_a_life_and_rebuilds_the_road()
    {
        using Play play = new Play("isFirstTime=0", "isCarNewUnlocked=1");
        // With the second car unlocked the race starts with 2 lives.
        play.Run(Race(15, SecondCar) + "wait 10");
        Assert.Equal(2, Game.carManager.life);
        while (Game.carManager.life == 2) play.Run("wait 0.02");
        Assert.Contains("vibrate", play.Log);
        Assert.True(Game.effectManager.explosion.activeInHierarchy);
        Assert.Contains("Crash_Car(Clone)", play.Sounds);
        Assert.DoesNotContain("Move_Normal(Clone)", play.Sounds);
        // The crash stores the distance driven, truncated to whole metres.
        Assert.Equal(((int)Game.meter).ToString(), play.Pref("distance"));
        Assert.Single(GUI.drawn, item => item.text == "lifeTexture");
        play.Run("wait 1.1");
        Assert.Equal(Game.GAME_STATE.STARTING, Game.gameState);
        Assert.False(Game.effectManager.explosion.activeInHierarchy);
        // 1.1 s later the race restarts: the car is back at z -0.45, the map step at 188.35,
        // traffic cleared and a new countdown shown.
        Assert.Equal(-0.45f, Car.transform.position.z, 3);
        Assert.Equal(188.35f, Game.mapManager.mapStep, 2);
        Assert.Empty(Named("Enemy"));
        Assert.Contains("label \"3\"", play.Shown);
        play.Run("wait 3");
        Assert.Equal(Game.GAME_STATE.RUNNING, Game.gameState);
    }
}
