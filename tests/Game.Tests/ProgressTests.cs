/*
 * Seeds profile values such as distance, coinEarn and usedBrake, opens the achievement and mission
 * scenes, and checks which rewards unlock, what claiming them stores and where rows are drawn. It
 * also checks the ad banner calls logged as scenes change.
 */
using Xunit;

public class ProgressTests
{
    [Fact]
    public void Achievements_unlock_from_the_profile_are_claimed_for_coins_and_scroll()
    {
        using Play play = new Play("isFirstTime=0", "distance=2500", "coinEarn=600", "coin=10");
        // A distance of 2500 passes the 2000 m goal, so driveLicense becomes 1 and the claim
        // button shows. coinEarn=600 sets spender to 1.
        play.Run("scene AcchievementScene\nwait 0.1");
        Assert.Equal("1", play.Pref("driveLicense"));
        Assert.Equal("0", play.Pref("carNovice"));
        Assert.Equal("1", play.Pref("spender"));
        Assert.Contains("label \"DRIVE  2000M\" 120,223", play.Shown);
        Assert.Contains("button Rewards 420,261 64x16", play.Shown);
        Assert.Contains("texture Scroll Bar 690,130", play.Shown);
        Assert.DoesNotContain("COLLECT 500 COINS", play.Shown);
        // Claiming adds 100 coins, taking 10 to 110, and raises driveLicense to 2, which removes
        // the button.
        play.Run("tap 450 268\nwait 0.1");
        Assert.Equal("110", play.Pref("coin"));
        Assert.Equal("2", play.Pref("driveLicense"));
        Assert.DoesNotContain("button Rewards", play.Shown);
        // A drag of 20 and 2 s of scrolling bring the 500-coin row to y 907. The scroll bar moves
        // from y 130 to y 590.
        play.Run("press 360 900\ndrag 20\nrelease\nwait 2");
        Assert.DoesNotContain("DRIVE  2000M", play.Shown);
        Assert.Contains("label \"COLLECT 500 COINS\" 120,907", play.Shown);
        Assert.Contains("button Rewards 420,945", play.Shown);
        Assert.Contains("texture Scroll Bar 690,590", play.Shown);
    }

    [Fact]
    public void Missions_show_the_levels_sub_missions_marks_and_the_reward_moves_to_the_next_level()
    {
        using (Play play = new Play("isFirstTime=0", "distance=100", "usedBrake=1"))
        {
            // usedBrake=1 meets only the distance goal, so one Complete mark shows and no Receive
            // button.
            play.Run("scene MissionScene\nwait 0.1");
            Assert.Contains("label \"DRIVE  100M\" 120,365 470x100", play.Shown);
            Assert.Contains("label \"USE BRAKE TWICE\" 120,611", play.Shown);
            Assert.Contains("label \"USE WHISTLE ONCE\" 120,857", play.Shown);
            Assert.Contains("texture Complete 608,340", play.Shown);
            Assert.DoesNotContain("texture Complete 608,586", play.Shown);
            Assert.DoesNotContain("button Receive", play.Shown);
        }
        using (Play play = new Play("isFirstTime=0", "distance=100", "usedBrake=2", "usedWhistle=1"))
        {
            play.Run("scene MissionScene\nwait 0.1");
            Assert.Contains("texture Complete 608,586", play.Shown);
            Assert.Contains("texture Complete 608,832", play.Shown);
            Assert.Contains("button Receive 174,1172", play.Shown);
            // Receiving moves mission to 2, whose first goal is COLLECT 50 COINS.
            play.Run("tap 200 1178\nwait 0.1");
            Assert.Equal("2", play.Pref("mission"));
            Assert.Contains("label \"COLLECT 50 COINS\" 120,365", play.Shown);
            Assert.DoesNotContain("button Receive", play.Shown);
        }
    }

    [Fact]
    public void Banners_show_in_the_menus_and_hide_on_leaving_them()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run("scene MainMenuScene\nwait 0.1");
        Assert.EndsWith("ad: banner shown\n", play.Log);
        play.Run("tap 250 1175\nwait 1.2");
        // Leaving a menu hides and then destroys the banner before the next scene loads, and the
        // garage shows a new one.
        Assert.EndsWith("ad: banner hidden\nad: banner destroyed\nlevel loaded: ActionPhaseScene\nad: banner shown\n", play.Log);
        play.Run("tap 670 340\nwait 0.1");
        Assert.Contains("ad: banner hidden\nad: banner destroyed\nlevel loaded: LoadingScene\n", play.Log);
    }
}
