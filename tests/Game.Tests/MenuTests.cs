/*
 * Plays the splash, the ad loading screen and the main menu with its panels through scripted
 * waits, taps and keys, then checks the scene, what is drawn, the logged ad and quit calls, the
 * sounds playing and the stored settings. The waits are chosen to land just before and just after
 * each fade or timer.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Splash_fades_to_the_main_menu()
    {
        using Play play = new Play();
        // At 1.2 s the splash is still fading under a full-screen color texture with alpha. 0.5 s
        // later the menu has loaded, and after 0.6 s more the fade object is gone.
        play.Run("wait 1.2");
        Assert.Equal("SplashScene", play.Scene);
        Assert.Contains("texture color 0,0 720x1280 alpha", play.Shown);
        play.Run("wait 0.5");
        Assert.Equal("MainMenuScene", play.Scene);
        play.Run("wait 0.6");
        Assert.DoesNotContain("texture color", play.Shown);
        Assert.Null(GameObject.Find("AutoFade"));
    }

    [Fact]
    public void Ad_loading_screen_shows_its_interstitial_at_7_s_and_goes_to_the_main_menu_at_8_s()
    {
        using Play play = new Play();
        // 6.9 s falls just short of the interstitial at 7 s, and the further 0.2 s passes it. The
        // scene switch at 8 s needs the last 1 s wait.
        play.Run("scene loading111\nwait 6.9");
        Assert.DoesNotContain("interstitial", play.Log);
        play.Run("wait 0.2");
        Assert.Contains("ad: interstitial shown", play.Log);
        Assert.Null(GameObject.Find("loading-screen"));
        Assert.Equal("loading111", play.Scene);
        play.Run("wait 1");
        Assert.Equal("MainMenuScene", play.Scene);
    }

    [Fact]
    public void First_run_writes_the_defaults_and_the_music_follows_the_sound_setting()
    {
        // A fresh session writes the first-run defaults and starts the menu music. One seeded with
        // isSoundOn=0 plays nothing and keeps its stored coin of 70.
        using (Play play = new Play())
        {
            play.Run("scene MainMenuScene\nwait 0.1");
            Assert.Equal("0", play.Pref("isFirstTime"));
            Assert.Equal("1", play.Pref("isSoundOn"));
            Assert.Equal("0", play.Pref("driveLicense"));
            Assert.Equal("1", play.Pref("mission"));
            Assert.Equal("0", play.Pref("coin"));
            Assert.Contains("BackgroundMusic_MainMenu(Clone)", play.Sounds);
        }
        using (Play play = new Play("isFirstTime=0", "isSoundOn=0", "coin=70"))
        {
            play.Run("scene MainMenuScene\nwait 0.1");
            Assert.Empty(play.Sounds);
            Assert.Equal("70", play.Pref("coin"));
        }
    }

    [Fact]
    public void Settings_slide_the_side_buttons_in_and_the_panel_saves_sound_and_vibrate()
    {
        using Play play = new Play();
        // After the tap at 30 1095 and 0.5 s, the side buttons have slid in with Volume at x 0. A
        // second such tap slides them back to x -64.
        play.Run("scene MainMenuScene\nwait 0.2\ntap 30 1095\nwait 0.5");
        Assert.Contains("texture Volume 0,934", play.Shown);
        play.Run("tap 30 940\nwait 0.1");
        Assert.Contains("texture Option", play.Shown);
        Assert.Contains("texture Sound_on_2", play.Shown);
        // Taps at y 530 and y 630 switch sound and vibrate off, stored as 0, and no sound plays.
        // The tap at y 730 closes the panel.
        play.Run("tap 300 530\ntap 300 630\nwait 0.1");
        Assert.Contains("texture Sound_off_2", play.Shown);
        Assert.Contains("texture vibrate_off", play.Shown);
        Assert.Equal("0", play.Pref("isSoundOn"));
        Assert.Equal("0", play.Pref("isVibrateOn"));
        Assert.Empty(play.Sounds);
        play.Run("tap 300 730\nwait 0.1");
        Assert.DoesNotContain("texture Option", play.Shown);
        play.Run("tap 30 1095\nwait 0.5");
        Assert.Contains("texture Volume -64,934", play.Shown);
    }

    [Fact]
    public void Info_opens_the_credits_window_and_close_takes_it_away()
    {
        using Play play = new Play();
        // Before the side buttons slide in, a tap where Info will sit opens nothing.
        play.Run("scene MainMenuScene\nwait 0.2\ntap 30 780\nwait 0.1");
        Assert.DoesNotContain("INFORMATION", play.Shown);
        play.Run("tap 30 1095\nwait 0.5\ntap 30 780\nwait 0.1");
        Assert.Contains("window 110,270 500x540", play.Shown);
        Assert.Contains("label \"INFORMATION\"", play.Shown);
        Assert.Contains("label \"JORDAN BLAKE\"", play.Shown);
        Assert.Contains("button \"CLOSE\" 300,725 120x60", play.Shown);
        play.Run("tap 360 750\nwait 0.1");
        Assert.DoesNotContain("INFORMATION", play.Shown);
    }

    [Fact]
    public void Escape_asks_to_quit_no_closes_and_yes_quits()
    {
        using Play play = new Play();
        play.Run("scene MainMenuScene\nwait 0.2\nkey Escape\nwait 0.1");
        Assert.Contains("label \"DO YOU WANT TO QUIT\"", play.Shown);
        // The tap at x 450 answers no and logs nothing. The tap at x 250 answers yes, so the log
        // ends with quit and Engine.quit is set.
        play.Run("tap 450 690\nwait 0.1");
        Assert.DoesNotContain("DO YOU WANT TO QUIT", play.Shown);
        Assert.DoesNotContain("quit", play.Log);
        play.Run("key Escape\ntap 250 690\nwait 1");
        Assert.EndsWith("quit\n", play.Log);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Play_and_space_fade_to_the_garage()
    {
        // Both the Play button and the Space key must reach the garage.
        using (Play play = new Play())
        {
            play.Run("scene MainMenuScene\nwait 0.2\ntap 250 1175\nwait 1.2");
            Assert.Equal("ActionPhaseScene", play.Scene);
            Assert.Contains("ad: banner hidden", play.Log);
            Assert.Contains("label \"FERRARI F430\"", play.Shown);
        }
        using (Play play = new Play())
        {
            play.Run("scene MainMenuScene\nwait 0.2\nkey Space\nwait 1.2");
            Assert.Equal("ActionPhaseScene", play.Scene);
        }
    }
}
