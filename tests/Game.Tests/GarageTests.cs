using UnityEngine;
using Xunit;

public class GarageTests
{
    const string Garage = "scene ActionPhaseScene\nwait 0.1\n";

    [Fact]
    public void Browsing_shows_each_car_with_its_name_price_lock_and_stat_bars()
    {
        using Play play = new Play("isFirstTime=0", "coin=1500");
        // Waits of 1.1 s come before every stat-bar width check, while label and lock checks need
        // only 0.1 s.
        play.Run(Garage + "wait 1.1");
        Assert.Contains("label \"FERRARI F430\"", play.Shown);
        Assert.Contains("texture CarStats 485,1053 21x16", play.Shown);
        Assert.DoesNotContain("GOLD", play.Shown);
        // A tap at x 650 steps to the next car. The second car shows 1000 GOLD and a Buy texture,
        // and the third shows a Lock texture where the first car showed no price at all.
        play.Run("tap 650 700\nwait 1.1");
        Assert.Contains("label \"CORVETTE XV1\"", play.Shown);
        Assert.Contains("label \"   1000 GOLD\"", play.Shown);
        Assert.Contains("texture Buy 287,700", play.Shown);
        Assert.Contains("texture CarStats 485,1053 43x16", play.Shown);
        play.Run("tap 650 700\nwait 0.1");
        Assert.Contains("label \"FERRARI.P.ROSSO\"", play.Shown);
        Assert.Contains("texture Lock 287,700", play.Shown);
        // Three taps at x 50, starting from the third car, land on HUMMER at 5000 GOLD with the
        // widest stat bar.
        play.Run("tap 50 700\ntap 50 700\ntap 50 700\nwait 1.1");
        Assert.Contains("label \"HUMMER\"", play.Shown);
        Assert.Contains("label \"   5000 GOLD\"", play.Shown);
        Assert.Contains("texture CarStats 485,1217 64x16", play.Shown);
    }

    [Fact]
    public void Paint_cycles_and_is_carried_into_the_race()
    {
        using Play play = new Play("isFirstTime=0");
        // The tap at 100 1150 shows paint texture F4312. Key H moves on to F4311, and one more H
        // before the race tap leaves paint "vo xe2" on the player's car.
        play.Run(Garage + "tap 100 1150\nwait 0.1");
        Assert.Contains("texture F4312 49,1097 171x145", play.Shown);
        play.Run("key H\nwait 0.1");
        Assert.Contains("texture F4311", play.Shown);
        play.Run("key H\ntap 670 340\nwait 0.2");
        Texture paint = Play.Find<MeshRenderer>("Player").material.GetTexture("_MainTex");
        Assert.Equal("vo xe2", paint.name);
        // Assert.Same proves the car's material holds the very texture that Resources.Load
        // returns, not an equal copy.
        Assert.Same(Resources.Load<Texture>("Furious Racing/Oto/F431/vo xe2"), paint);
    }

    [Fact]
    public void Buying_a_car_unlocks_and_charges_it_or_says_the_coins_are_not_enough()
    {
        using Play play = new Play("isFirstTime=0", "coin=1200");
        // 1200 coins less the 1000 GOLD price leaves 200. The next car's buy is then refused, and
        // coin and isRossoUnlocked stay as they were.
        play.Run(Garage + "tap 650 700\nwait 0.1\ntap 350 740\nwait 0.1");
        Assert.Equal("200", play.Pref("coin"));
        Assert.Equal("1", play.Pref("isCarNewUnlocked"));
        Assert.DoesNotContain("texture Buy", play.Shown);
        play.Run("tap 650 700\nwait 0.1\ntap 350 740\nwait 0.1");
        Assert.Contains("label \"COIN IS NOT ENOUGH\"", play.Shown);
        Assert.Equal("200", play.Pref("coin"));
        Assert.Equal("0", play.Pref("isRossoUnlocked"));
        // A tap at 360 650 dismisses the refusal message.
        play.Run("tap 360 650\nwait 0.1");
        Assert.DoesNotContain("COIN IS NOT ENOUGH", play.Shown);
    }

    [Fact]
    public void A_whistle_bought_for_500_coins_is_still_there_when_the_garage_opens_again()
    {
        using Play play = new Play("isFirstTime=0", "coin=700");
        // 700 coins less 500 leaves 200, shown padded to seven digits as 0000200, and the whistle
        // count reads 001. A second 500-coin buy with 200 left is refused.
        play.Run(Garage + "tap 180 940\nwait 0.1");
        Assert.Contains("label \"001\" 90,919", play.Shown);
        Assert.Contains("label \"0000200\"", play.Shown);
        play.Run("tap 180 940\nwait 0.1");
        Assert.Contains("label \"COIN IS NOT ENOUGH\"", play.Shown);
        // After the round trip through key M and Escape, the garage must show the same count and
        // coins as right after the buy.
        play.Run("key M\nwait 1.2\nkey Escape\nwait 1.2");
        Assert.Equal("ActionPhaseScene", play.Scene);
        Assert.Contains("label \"001\" 90,919", play.Shown);
        Assert.Contains("label \"0000200\"", play.Shown);
    }

    [Fact]
    public void The_garage_leads_to_achievements_missions_the_main_menu_and_a_race_in_an_unlocked_car()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(Garage + "tap 330 230\nwait 1.2");
        Assert.Equal("AcchievementScene", play.Scene);
        play.Run("key Escape\nwait 1.2\ntap 10 250\nwait 1.2");
        Assert.Equal("MissionScene", play.Scene);
        play.Run("tap 30 40\nwait 1.2\nkey Escape\nwait 1.2");
        Assert.Equal("MainMenuScene", play.Scene);
        // The garage's music clone must be gone once the main menu is reached.
        Assert.Null(GameObject.Find("BackgroundMusic_Garage(Clone)"));
        // The Corvette is never bought here, so the race tap leaves the scene at ActionPhaseScene.
        // Stepping back to the first car lets the race start, with FERRARI_F431 stored as the
        // selected car.
        play.Run("key Space\nwait 1.2\ntap 650 700\ntap 670 340\nwait 0.2");
        Assert.Equal("ActionPhaseScene", play.Scene);
        play.Run("tap 50 700\ntap 670 340\nwait 0.1");
        Assert.Equal("LoadingScene", play.Scene);
        Assert.Equal(BaseCar.CAR_NAME.FERRARI_F431, GameData.selectedCar);
    }

    [Fact]
    public void The_loading_scene_shows_loading_while_the_race_loads_then_goes()
    {
        using Play play = new Play("isFirstTime=0");
        // Press and release without a wait. The two 0.02 s steps then catch first the loading
        // texture with GameManager present, and then Loader gone, the texture removed and Player
        // spawned.
        play.Run(Garage + "press 670 340\nrelease");
        Assert.Equal("LoadingScene", play.Scene);
        play.Run("wait 0.02");
        Assert.Contains("texture loading 0,0 720x1280", play.Shown);
        Assert.NotNull(GameObject.Find("GameManager"));
        play.Run("wait 0.02");
        Assert.Null(GameObject.Find("Loader"));
        Assert.DoesNotContain("texture loading", play.Shown);
        Assert.NotNull(GameObject.Find("Player"));
    }
}
