/*
 * Holds the shared lane edges, per-theme fragment slot counts, z lengths and the Resources path of
 * each MAP_NAME prefab. BaseMapManager inherits all of it, and the MapElement subclasses read the
 * lengths. Each theme's slot count times its length, summed over all themes, gives the z distance
 * of one full loop of the road.
 */
using UnityEngine;

public class BaseMap : MonoBehaviour
{
    /// <summary>
    /// Lane x positions: BaseMapManager builds itemPos from LEFT_EDGE, 0 and RIGHT_EDGE, giving
    /// three lanes 0.1 apart.
    /// </summary>
    public const float LEFT_EDGE = -0.1f;
    public const float RIGHT_EDGE = 0.1f;

    /// <summary>
    /// These are fragment slots each theme fills per loop, not instance counts: 4 × 30 + 28 = 148 =
    /// TOTAL_FRAGMENTS. BaseMapManager adds each theme's slots times its length into mapStep.
    /// </summary>
    public const int BEACH_FRAGMENTS = 30;
    public const int WESTERN_FRAGMENTS = 30;
    public const int SNOW_FRAGMENTS = 30;
    public const int LAVA_FRAGMENTS = 30;
    public const int TUNNEL_FRAGMENTS = 4;
    public const int BRIDGE_FRAGMENTS = 4;
    public const int BRIDGE_LEFT_FRAGMENTS = 2;
    public const int BRIDGE_RIGHT_FRAGMENTS = 2;
    public const int HIGHWAY_FRAGMENTS = 4;
    public const int HIGHWAY_LEFT_FRAGMENTS = 2;
    public const int HIGHWAY_RIGHT_FRAGMENTS = 2;
    public const int WINDMILL_FRAGMENTS = 6;
    public const int WINDMILL_LEFT_FRAGMENTS = 2;
    /// <summary>
    /// A literal, not computed, so changing any slot count above means updating this value by hand.
    /// </summary>
    public const int TOTAL_FRAGMENTS = 148;

    /// <summary>
    /// z length of one fragment, the length each subclass sets.
    /// </summary>
    public const float BEACH_LENGTH = 1.16f;
    public const float WESTERN_LENGTH = 1.16f;
    public const float SNOW_LENGTH = 1.16f;
    public const float LAVA_LENGTH = 1.165f;
    /// <summary>
    /// Tunnel and bridge pieces are longer than the 1.15 to 1.165 tiles of the other themes, and
    /// resetMapPos lays each one out at its own offset.
    /// </summary>
    public const float TUNNEL_LENGTH = 3.4f;
    /// <summary>
    /// HIGHWAY_LENGTH also serves the left and right highway pieces, which have no length constant
    /// of their own; WINDMILL_LENGTH serves windmill-left the same way.
    /// </summary>
    public const float HIGHWAY_LENGTH = 1.15f;
    public const float WINDMILL_LENGTH = 1.15f;
    public const float BRIDGE_LENGTH = 2.4f;
    public const float BRIDGE_LEFT_LENGTH = 1.85f;
    public const float BRIDGE_RIGHT_LENGTH = 1.85f;

    public enum MAP_NAME
    {
        BEACH,
        LAVA,
        SNOW,
        TUNNEL,
        WESTERN,
        BRIDGE,
        BRIDGE_LEFT,
        BRIDGE_RIGHT,
        HIGHWAY,
        HIGHWAY_LEFT,
        HIGHWAY_RIGHT,
        WINDMILL,
        WINDMILL_LEFT,
    }

    /// <summary>
    /// Returns the Resources.Load path of a theme's prefab; any value outside the listed cases
    /// falls back to the beach prefab.
    /// </summary>
    public static string getMapPrefab(MAP_NAME mapName)
    {
        switch (mapName)
        {
            case MAP_NAME.BEACH:
                return "Prefabs/Maps/beach";
            case MAP_NAME.LAVA:
                return "Prefabs/Maps/lava";
            case MAP_NAME.SNOW:
                return "Prefabs/Maps/snow";
            case MAP_NAME.TUNNEL:
                return "Prefabs/Maps/tunnel";
            case MAP_NAME.WESTERN:
                return "Prefabs/Maps/western";
            case MAP_NAME.HIGHWAY:
                return "Prefabs/Maps/highway_normal";
            case MAP_NAME.HIGHWAY_LEFT:
                return "Prefabs/Maps/highway_left";
            case MAP_NAME.HIGHWAY_RIGHT:
                return "Prefabs/Maps/highway_right";
            case MAP_NAME.BRIDGE:
                return "Prefabs/Maps/bridge_normal";
            case MAP_NAME.BRIDGE_LEFT:
                return "Prefabs/Maps/bridge_left";
            case MAP_NAME.BRIDGE_RIGHT:
                return "Prefabs/Maps/bridge_right";
            case MAP_NAME.WINDMILL:
                return "Prefabs/Maps/windmill";
            case MAP_NAME.WINDMILL_LEFT:
                return "Prefabs/Maps/windmill_left";
            default:
                return "Prefabs/Maps/beach";
        }
    }
}
