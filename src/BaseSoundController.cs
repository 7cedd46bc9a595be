/*
 * Maps the music and sound-effect enums to prefab paths under Prefabs/Sounds, in the form
 * Resources.Load takes. SoundController instantiates one prefab for each SOUND_EFFECT value and
 * finds each one again by the enum's int value.
 */
using UnityEngine;

public class BaseSoundController : MonoBehaviour
{
    public enum BACKGROUND_MUSIC { MAIN_MENU, GARAGE, RACE };
    /// <summary>
    /// The values must stay 0 to 7 in this order, because SoundController casts each array index
    /// back to SOUND_EFFECT. A new value also needs a case below, or it loads Crash_Car.
    /// </summary>
    public enum SOUND_EFFECT { COUNT_DOWN, EAT_ITEM, POLICE, MOVE_NORMAL, MOVE_FAST, DRIFT, CRASH_OBSTACLE, CRASH_CAR };

    #region Static function
    /// <summary>
    /// ActionPhaseScript finds the garage music across scenes by its clone name,
    /// BackgroundMusic_Garage(Clone), so that prefab name must stay.
    /// </summary>
    public static string getBackgroundMusicPrefab(BACKGROUND_MUSIC music)
    {
        switch (music)
        {
            case BACKGROUND_MUSIC.MAIN_MENU:
                return "Prefabs/Sounds/BackgroundMusic_MainMenu";
            case BACKGROUND_MUSIC.GARAGE:
                return "Prefabs/Sounds/BackgroundMusic_Garage";
            default:
                // RACE, and any value without a case of its own.
                return "Prefabs/Sounds/BackgroundMusic_Race";
        }
    }

    public static string getSoundEffectPrefab(SOUND_EFFECT soundEffect)
    {
        switch (soundEffect)
        {
            case SOUND_EFFECT.COUNT_DOWN:
                return "Prefabs/Sounds/Count_Down";
            case SOUND_EFFECT.EAT_ITEM:
                return "Prefabs/Sounds/Eat_Item";
            case SOUND_EFFECT.POLICE:
                return "Prefabs/Sounds/Police";
            case SOUND_EFFECT.MOVE_NORMAL:
                return "Prefabs/Sounds/Move_Normal";
            case SOUND_EFFECT.MOVE_FAST:
                return "Prefabs/Sounds/Move_Fast";
            case SOUND_EFFECT.DRIFT:
                return "Prefabs/Sounds/Drift";
            case SOUND_EFFECT.CRASH_OBSTACLE:
                return "Prefabs/Sounds/Crash_Obstacle";
            // CRASH_CAR, and any value outside the listed ones.
            default:
                return "Prefabs/Sounds/Crash_Car";
        }
    }
    #endregion
}
