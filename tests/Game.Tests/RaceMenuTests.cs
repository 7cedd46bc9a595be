/*
 * Drives the race scene through scripted input with Play and checks the menus over it: the
 * game-over board, the pause frame and the sound and vibrate options. Each test starts Play from
 * preference strings, feeds it commands such as wait, tap, press, key and background, then reads
 * what was drawn, logged, played or stored. CrashToGameOver, shared by the game-over tests, builds
 * on RaceTests.Race for the seed, scene load and start tap.
 */
using UnityEngine;
using Xunit;

public class RaceMenuTests
{
    static Game Game { get { return RaceTests.Game; } }

    // Seed 15 sends a car into the first car's lane soon after the traffic starts.
    static void CrashToGameOver(Play play)
    {
        // Stepping in 0.02 s frames stops within one frame of the switch to GAME_OVER, and the
        // callers' waits count from there.
        play.Run(RaceTests.Race(15) + "wait 10");
        while (Game.gameState != Game.GAME_STATE.GAME_OVER) play.Run("wait 0.02");
    }

    [Fact]
    public void Game_over_shows_score_bonus_coins_and_total_then_restart_goes_to_the_garage()
    {
        using Play play = new Play("isFirstTime=0", "mission=3", "coin=40");
        CrashToGameOver(play);
        play.Run("wait 0.1");
        int score = (int)Game.score;
        Assert.True(score > 0);
        Assert.Contains("texture gameOverText", play.Shown);
        // The board rows go down by y: the score at 368, the same score again at 472, the coins at
        // 576 and their sum at 688, so a score of 120 with 7 coins ends in 127.
        Assert.Contains("label \"" + score + "\" 330,368", play.Shown);
        Assert.Contains("label \"" + score + "\" 330,472", play.Shown);
        Assert.Contains("label \"" + Game.coin + "\" 330,576", play.Shown);
        Assert.Contains("label \"" + (score + Game.coin) + "\" 330,688", play.Shown);
        // Coins earned are added to the 40 already stored, so 7 earned stores "47".
        Assert.Equal((40 + Game.coin).ToString(), play.Pref("coin"));
        // The stored score is the race score doubled and truncated, so 60.7 stores "121".
        Assert.Equal(((int)(Game.score * 2)).ToString(), play.Pref("score"));
        // No button shows right after the crash; the interstitial comes about 1.1 s in and the two
        // buttons about 4.1 s in.
        Assert.DoesNotContain("button restart", play.Shown);
        play.Run("wait 1");
        Assert.Contains("ad: interstitial shown", play.Log);
        play.Run("wait 3");
        Assert.Contains("button restart 172,880 375x80", play.Shown);
        Assert.Contains("button mainMenu 172,1000 375x80", play.Shown);
        // 360,920 lies inside the restart box, which spans x 172 to 547 and y 880 to 960.
        play.Run("tap 360 920\nwait 0.1");
        Assert.Equal("ActionPhaseScene", play.Scene);
    }

    [Fact]
    public void Game_over_main_menu_button_fades_to_the_main_menu()
    {
        using Play play = new Play("isFirstTime=0");
        CrashToGameOver(play);
        // By 4.1 s the buttons are up; 360,1040 falls in the main-menu box (y 1000 to 1080), and
        // 1.2 s covers the fade.
        play.Run("wait 4.1\ntap 360 1040\nwait 1.2");
        Assert.Equal("MainMenuScene", play.Scene);
        // The interstitial is destroyed twice before the level load is logged, in that order.
        Assert.Contains("ad: interstitial destroyed\nad: interstitial destroyed\nlevel loaded: MainMenuScene\n", play.Log);
    }

    [Fact]
    public void Escape_and_the_app_going_to_the_background_pause_the_race()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(RaceTests.Race(1) + "wait 1\nkey Escape");
        Assert.Equal(Game.GAME_STATE.PAUSE, Game.gameState);
        Assert.Contains("texture pauseFrame 135,320 450x640", play.Shown);
        Assert.Contains("button resume 172,520 375x80", play.Shown);
        float z = RaceTests.Car.transform.position.z;
        play.Run("wait 1");
        Assert.Equal(z, RaceTests.Car.transform.position.z);
        play.Run("key Escape\nwait 0.5");
        Assert.Equal(Game.GAME_STATE.RUNNING, Game.gameState);
        Assert.True(RaceTests.Car.transform.position.z > z);
        // Leaving for the background pauses the race, and it stays paused with the engine sound
        // off after coming back.
        play.Run("background\nwait 0.1\nforeground\nwait 0.5");
        Assert.Equal(Game.GAME_STATE.PAUSE, Game.gameState);
        Assert.DoesNotContain("Move_Normal(Clone)", play.Sounds);
        Assert.Contains("texture pauseFrame", play.Shown);
    }

    [Fact]
    public void The_pause_button_pauses_and_the_resume_button_runs_the_race_again()
    {
        using Play play = new Play("isFirstTime=0");
        play.Run(RaceTests.Race(1) + "wait 1\ntap 150 30");
        Assert.Equal(Game.GAME_STATE.PAUSE, Game.gameState);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("button resume", play.Shown);
        // Holding inside the resume box (y 520 to 600) swaps in the resumeClick image; the race
        // only resumes on release.
        play.Run("press 360 560\nwait 0.1");
        Assert.Contains("button resumeClick 172,520", play.Shown);
        play.Run("release\nwait 0.1");
        Assert.Equal(Game.GAME_STATE.RUNNING, Game.gameState);
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("button resume", play.Shown);
    }

    [Fact]
    public void Race_sounds_play_after_the_countdown_and_follow_the_sound_option()
    {
        using Play play = new Play("isFirstTime=0");
        // Same start as RaceTests.Race without the 3.2 s wait, so the countdown is still running.
        play.Run("scene ActionPhaseScene\nwait 0.1\ntap 670 340\nwait 0.1");
        Assert.Contains("Count_Down(Clone)", play.Sounds);
        Assert.DoesNotContain("BackgroundMusic_Race(Clone)", play.Sounds);
        play.Run("wait 3.1");
        Assert.Contains("BackgroundMusic_Race(Clone)", play.Sounds);
        Assert.Contains("Move_Normal(Clone)", play.Sounds);
        // After pausing at 150,30, the tap at 360,720 brings up the soundOn button where resume
        // was, at y 520.
        play.Run("tap 150 30\ntap 360 720\nwait 0.1");
        Assert.Contains("button soundOn 172,520", play.Shown);
        // 360,560 toggles sound and 360,720 hits the vibrate box (y 680 to 760); both prefs become
        // "0" and every race sound stops.
        play.Run("tap 360 560\ntap 360 720\nwait 0.1");
        Assert.Equal("0", play.Pref("isSoundOn"));
        Assert.Equal("0", play.Pref("isVibrateOn"));
        Assert.Contains("button soundOff 172,520", play.Shown);
        Assert.Contains("button vibrateOff 172,680", play.Shown);
        Assert.DoesNotContain("BackgroundMusic_Race(Clone)", play.Sounds);
        Assert.DoesNotContain("Move_Normal(Clone)", play.Sounds);
        Assert.DoesNotContain("Count_Down(Clone)", play.Sounds);
        play.Run("tap 360 560\nwait 0.1");
        Assert.Contains("BackgroundMusic_Race(Clone)", play.Sounds);
        Assert.Contains("Move_Normal(Clone)", play.Sounds);
        // The first tap at 360,880 brings up the exit button at y 840; the second presses it,
        // leaving with timeScale back at 1.
        play.Run("tap 360 880\nwait 0.1");
        Assert.Contains("button exit 172,840", play.Shown);
        play.Run("tap 360 880\nwait 1.2");
        Assert.Equal("MainMenuScene", play.Scene);
        Assert.Equal(1, Time.timeScale);
    }
}
