/*
 * Maps each item kind to its Resources prefab path and its display name, and holds the effect
 * durations in seconds; both mappings are plain switches that keep no state.
 */
using UnityEngine;

public class BaseItem{

    public enum ITEM_NAME { NOTHING, COIN, MAGNET, MULTIPLY, STAR };
    public enum ITEM_STATE { NOT_USE, USING, RELOADING };
    /// <summary>
    /// Durations in seconds; ItemUsingController ends each effect after its time, and InfoRenderer
    /// counts it down.
    /// </summary>
    public const float MAGNET_TIME = 21;
    public const float MULTIPLY_TIME = 11;
    public const float STAR_TIME = 6;
    /// <summary>
    /// CarItem.updateWhistle returns true only once this many seconds have passed since useWhistle.
    /// </summary>
    public const float WHISTLE_TIME = 5;

    #region Static function
    //If comes from items scripts, just to add itemName.
    public static string getItemPrefab(ITEM_NAME itemName)
    {
        // NOTHING, and any value without a case, falls back to the coin prefab path.
        switch (itemName)
        {
            case ITEM_NAME.COIN:
                return "Prefabs/Items/Coin";
            case ITEM_NAME.MAGNET:
                return "Prefabs/Items/Magnet";
            case ITEM_NAME.MULTIPLY:
                return "Prefabs/Items/Multiply";
            case ITEM_NAME.STAR:
                return "Prefabs/Items/Star";
            default:
                return "Prefabs/Items/Coin";
        }
    }
    public static string getItemName(ITEM_NAME itemName)
    {
        // As in getItemPrefab, NOTHING yields "Coin" rather than an empty name.
        switch (itemName)
        {
            case ITEM_NAME.COIN:
                return "Coin";
            case ITEM_NAME.MAGNET:
                return "Magnet";
            case ITEM_NAME.MULTIPLY:
                return "Multiply";
            case ITEM_NAME.STAR:
                return "Star";
            default:
                return "Coin";
        }
    }
    #endregion
}
