using UnityEngine;

/// <summary>
/// The race's sounds, a component of GameManager. Each sound prefab is instantiated once; while
/// the sound setting is off, every source plays at volume 0, as MenuScript keeps its sounds.
/// </summary>
public class SoundController : BaseSoundController
{
    private Game game;
    private GameObject backgroundMusic;
    private GameObject[] soundEffects;

    void Start()
    {
        game = (Game)GetComponent("Game");
        backgroundMusic = (GameObject)Instantiate(Resources.Load<GameObject>(getBackgroundMusicPrefab(BACKGROUND_MUSIC.RACE)));
        soundEffects = new GameObject[System.Enum.GetValues(typeof(SOUND_EFFECT)).Length];
        for (int i = 0; i < soundEffects.Length; i++)
            soundEffects[i] = (GameObject)Instantiate(Resources.Load<GameObject>(getSoundEffectPrefab((SOUND_EFFECT)i)));
    }

    private void play(GameObject sound)
    {
        sound.audio.volume = game.settings.IsSoundOn ? 1f : 0f;
        sound.audio.Stop();
        sound.audio.Play();
    }

    private void play(SOUND_EFFECT soundEffect) { play(soundEffects[(int)soundEffect]); }
    private void stop(SOUND_EFFECT soundEffect) { soundEffects[(int)soundEffect].audio.Stop(); }

    public void playCountDown() { play(SOUND_EFFECT.COUNT_DOWN); }

    /// <summary>
    /// The race music, with the engine sound of the car.
    /// </summary>
    public void startMusic()
    {
        play(backgroundMusic);
        replayMoveSound();
    }

    public void stopBackgroundMusic() { backgroundMusic.audio.Stop(); }

    public void playEatItem() { play(SOUND_EFFECT.EAT_ITEM); }
    public void playPolice() { play(SOUND_EFFECT.POLICE); }
    public void stopPolice() { stop(SOUND_EFFECT.POLICE); }
    public void playMoveNormal() { play(SOUND_EFFECT.MOVE_NORMAL); }
    public void stopMoveNormal() { stop(SOUND_EFFECT.MOVE_NORMAL); }
    public void playMoveFast() { play(SOUND_EFFECT.MOVE_FAST); }
    public void stopMoveFast() { stop(SOUND_EFFECT.MOVE_FAST); }
    public void playDrift() { play(SOUND_EFFECT.DRIFT); }
    public void stopDrift() { stop(SOUND_EFFECT.DRIFT); }
    public void playCrashObstacle() { play(SOUND_EFFECT.CRASH_OBSTACLE); }
    public void playCrashCar() { play(SOUND_EFFECT.CRASH_CAR); }

    /// <summary>
    /// Every effect, the engine sounds too, but not the music: pause and crash.
    /// </summary>
    public void stopAllSoundEffect()
    {
        for (int i = 0; i < soundEffects.Length; i++)
            soundEffects[i].audio.Stop();
    }

    /// <summary>
    /// The engine sound of the car's nitro state, after a resume.
    /// </summary>
    public void replayMoveSound()
    {
        CarController carController = (CarController)game.carManager.playerCar.GetComponent("CarController");
        if (carController.carItem.nitroState == BaseItem.ITEM_STATE.USING)
            playMoveFast();
        else
            playMoveNormal();
    }

    /// <summary>
    /// The sound setting was turned off.
    /// </summary>
    public void stopAll()
    {
        stopAllSoundEffect();
        stopBackgroundMusic();
    }

    /// <summary>
    /// The sound setting was turned back on.
    /// </summary>
    public void restartSound()
    {
        startMusic();
    }
}
