/*
 * Builds the endless road. On Start it loads one prefab per theme, creates a fixed pool of
 * MapElement pieces for each and lays them end to end along z: beach, western, snow, tunnel, lava,
 * tunnel, windmill block, tunnel, bridge block, tunnel, highway block. mapStep, summed during
 * creation, is the z span of that whole layout, and each piece uses it to jump one loop ahead once
 * it has been passed. offset is a cursor shared by resetMapPos and its helpers, so they must run
 * in the order given.
 */
using UnityEngine;

public class BaseMapManager : BaseMap
{
    /// <summary>
    /// The four tile themes hold 6 pieces created with 6 fragments and maxMove 4; the rest are
    /// created with 0 and 0, so they only ever jump a whole loop.
    /// </summary>
    protected MapElement[] beach, western, snow, lava, tunnel, bridge, bridgeLeft, bridgeRight, highway, highwayLeft, highwayRight, windMill, windMillLeft;
    protected GameObject road, leftBound, rightBound;
    /// <summary>
    /// Zeroed by resetMapPos, then raised by every piece each time the camera passes it.
    /// </summary>
    public int currentMapIndex;
    public int mapIndex;
    /// <summary>
    /// Lane x coordinates indexed by lane ID; ItemManager reads them to place items.
    /// </summary>
    public float[] itemPos;
    /// <summary>
    /// mapStep is the total z length of one loop; offset is only a running cursor while pieces are
    /// laid out.
    /// </summary>
    public float mapStep;
    public float offset;

    /// <summary>
    /// initMapElement must come first because resetMapPos indexes every array it fills.
    /// </summary>
    private void Start()
    {
        initMapElement();
        resetMapPos();
        itemPos = new float[] { LEFT_EDGE, 0.00f, RIGHT_EDGE };
    }

    private void initRoad()
    {
        // The road and two bounds at x = -0.15 and 0.15, just outside the outer lanes at ±0.1, are
        // made once per build and destroyed in recreate.
        road = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/Physics/Road"));

        GameObject bound = Resources.Load<GameObject>("Prefabs/Physics/Bound");
        leftBound = (GameObject)Instantiate(bound);
        leftBound.transform.position = new Vector3(-0.15f, -0.5f, 0.00f);
        rightBound = (GameObject)Instantiate(bound);
        rightBound.transform.position = new Vector3(0.15f, -0.5f, 0.00f);
    }

    private void initMapElement()
    {
        initRoad();
        // Reset here so that a rebuild by recreate does not add a second loop length on top of the
        // first.
        mapStep = 0.00f;

        GameObject gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.BEACH));
        // Each of the 6 pieces covers 5 slots per loop (its start plus 4 hops), so 6 × 5 = 30 =
        // BEACH_FRAGMENTS, and the block adds 30 × 1.16 = 34.8.
        beach = new MapElement[6];
        for (int i = 0; i < beach.Length; i++)
            beach[i] = new Beach(this, 6, 4, gameObject);
        mapStep += BEACH_LENGTH * BEACH_FRAGMENTS; //each one length's 1.16

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.WESTERN));
        western = new MapElement[6];
        for (int i = 0; i < western.Length; i++)
            western[i] = new Western(this, 6, 4, gameObject);
        mapStep += WESTERN_LENGTH * WESTERN_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.SNOW));
        snow = new MapElement[6];
        for (int i = 0; i < snow.Length; i++)
            snow[i] = new Snow(this, 6, 4, gameObject);
        mapStep += SNOW_LENGTH * SNOW_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.LAVA));
        lava = new MapElement[6];
        for (int i = 0; i < lava.Length; i++)
            lava[i] = new Lava(this, 6, 4, gameObject);
        mapStep += LAVA_LENGTH * LAVA_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.TUNNEL));
        // One tunnel for each of the four gaps between theme blocks that resetMapPos fills.
        tunnel = new MapElement[4];
        for (int i = 0; i < tunnel.Length; i++)
            tunnel[i] = new Tunnel(this, 0, 0, gameObject);
        mapStep += TUNNEL_LENGTH * TUNNEL_FRAGMENTS; //each one is 3.4

        // This order only affects creation; z order is set in resetMapPos. Once these calls
        // finish, mapStep is about 188.35.
        initBridge();
        initWindmill();
        initHighway();
    }

    private void initBridge()
    {
        GameObject gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.BRIDGE));
        bridge = new MapElement[4];
        for (int i = 0; i < bridge.Length; i++)
            bridge[i] = new Bridge(this, 0, 0, gameObject);
        mapStep += BRIDGE_LENGTH * BRIDGE_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.BRIDGE_LEFT));
        bridgeLeft = new MapElement[2];
        for (int i = 0; i < bridgeLeft.Length; i++)
            bridgeLeft[i] = new BridgeLeft(this, 0, 0, gameObject);
        mapStep += BRIDGE_LEFT_LENGTH * BRIDGE_LEFT_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.BRIDGE_RIGHT));
        bridgeRight = new MapElement[2];
        for (int i = 0; i < bridgeRight.Length; i++)
            bridgeRight[i] = new BridgeRight(this, 0, 0, gameObject);
        mapStep += BRIDGE_RIGHT_LENGTH * BRIDGE_RIGHT_FRAGMENTS;
    }

    private void initHighway()
    {
        GameObject gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.HIGHWAY));
        highway = new MapElement[4];
        for (int i = 0; i < highway.Length; i++)
            highway[i] = new Highway(this, 0, 0, gameObject);
        mapStep += HIGHWAY_LENGTH * HIGHWAY_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.HIGHWAY_LEFT));
        highwayLeft = new MapElement[2];
        for (int i = 0; i < highwayLeft.Length; i++)
            highwayLeft[i] = new HighwayLeft(this, 0, 0, gameObject);
        // Left and right pieces are counted with HIGHWAY_LENGTH, matching the 1.15 spacing
        // setHighwayPos gives them.
        mapStep += HIGHWAY_LENGTH * HIGHWAY_LEFT_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.HIGHWAY_RIGHT));
        highwayRight = new MapElement[2];
        for (int i = 0; i < highwayRight.Length; i++)
            highwayRight[i] = new HighwayRight(this, 0, 0, gameObject);
        mapStep += HIGHWAY_LENGTH * HIGHWAY_RIGHT_FRAGMENTS;
    }

    private void initWindmill()
    {
        GameObject gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.WINDMILL));
        windMill = new MapElement[6];
        for (int i = 0; i < windMill.Length; i++)
            windMill[i] = new Windmill(this, 0, 0, gameObject);
        mapStep += WINDMILL_LENGTH * WINDMILL_FRAGMENTS;

        gameObject = Resources.Load<GameObject>(getMapPrefab(MAP_NAME.WINDMILL_LEFT));
        windMillLeft = new MapElement[2];
        for (int i = 0; i < windMillLeft.Length; i++)
            windMillLeft[i] = new Windmill_Left(this, 0, 0, gameObject);
        mapStep += WINDMILL_LENGTH * WINDMILL_LEFT_FRAGMENTS;
    }

    /// <summary>
    /// Lays every piece out from z = 0 and zeroes its hop count: beach at 0, western at 34.8, snow
    /// at 69.6, tunnel[0] at 104.4, lava from 107.8, tunnel[1] at 142.75, windmill from 146.15,
    /// tunnel[2] at 155.35, bridge from 158.75, tunnel[3] at 175.75 and highway from 179.15, ending
    /// at 188.35 = mapStep, so the next loop begins where this one ends. Each subclass's move nudge
    /// is then added on top.
    /// </summary>
    public void resetMapPos()
    {
        currentMapIndex = 0;
        offset = 0.00f;
        for (int i = 0; i < beach.Length; i++)
        {
            beach[i].setMapFragmentsPos(i * BEACH_LENGTH + offset);
            beach[i].numberMove = 0;
        }

        // Only the first 6 of the 30 beach slots get pieces now; the rest fill as pieces hop
        // forward by 6 × 1.16 once passed.
        offset += BEACH_LENGTH * BEACH_FRAGMENTS;
        for (int i = 0; i < western.Length; i++)
        {
            western[i].setMapFragmentsPos(i * WESTERN_LENGTH + offset);
            western[i].numberMove = 0;
        }

        offset += WESTERN_LENGTH * WESTERN_FRAGMENTS;
        for (int i = 0; i < snow.Length; i++)
        {
            snow[i].setMapFragmentsPos(i * SNOW_LENGTH + offset);
            snow[i].numberMove = 0;
        }

        offset += SNOW_LENGTH * SNOW_FRAGMENTS;

        tunnel[0].setMapFragmentsPos(offset);
        tunnel[0].numberMove = 0;

        offset += TUNNEL_LENGTH;
        for (int i = 0; i < lava.Length; i++)
        {
            lava[i].setMapFragmentsPos(i * LAVA_LENGTH + offset);
            lava[i].numberMove = 0;
        }

        offset += LAVA_LENGTH * LAVA_FRAGMENTS;

        tunnel[1].setMapFragmentsPos(offset);
        tunnel[1].numberMove = 0;

        offset += TUNNEL_LENGTH;
        // Each helper reads and advances offset, so these calls must stay interleaved with the
        // tunnel placements in this order.
        setWindmillPos();
        tunnel[2].setMapFragmentsPos(offset);
        tunnel[2].numberMove = 0;

        offset += TUNNEL_LENGTH;
        setBridgePos();
        tunnel[3].setMapFragmentsPos(offset);
        tunnel[3].numberMove = 0;

        offset += TUNNEL_LENGTH;
        setHighwayPos();
    }

    /// <summary>
    /// Pattern W W L W W L W W, 1.15 apart, which adds 8 × 1.15 = 9.2 to offset.
    /// </summary>
    private void setWindmillPos()
    {
        windMill[0].setMapFragmentsPos(offset);
        windMill[0].numberMove = 0;
        offset += WINDMILL_LENGTH;

        windMill[1].setMapFragmentsPos(offset);
        windMill[1].numberMove = 0;
        offset += WINDMILL_LENGTH;

        windMillLeft[0].setMapFragmentsPos(offset);
        windMillLeft[0].numberMove = 0;
        offset += WINDMILL_LENGTH;

        windMill[2].setMapFragmentsPos(offset);
        windMill[2].numberMove = 0;
        offset += WINDMILL_LENGTH;

        windMill[3].setMapFragmentsPos(offset);
        windMill[3].numberMove = 0;
        offset += WINDMILL_LENGTH;

        windMillLeft[1].setMapFragmentsPos(offset);
        windMillLeft[1].numberMove = 0;
        offset += WINDMILL_LENGTH;

        windMill[4].setMapFragmentsPos(offset);
        windMill[4].numberMove = 0;
        offset += WINDMILL_LENGTH;

        windMill[5].setMapFragmentsPos(offset);
        windMill[5].numberMove = 0;
        offset += WINDMILL_LENGTH;
    }

    /// <summary>
    /// Pattern B L B R B L B R, each step by its own length, for 4 × 2.4 + 4 × 1.85 = 17.
    /// </summary>
    private void setBridgePos()
    {
        bridge[0].setMapFragmentsPos(offset);
        bridge[0].numberMove = 0;
        offset += BRIDGE_LENGTH;

        bridgeLeft[0].setMapFragmentsPos(offset);
        bridgeLeft[0].numberMove = 0;
        offset += BRIDGE_LEFT_LENGTH;

        bridge[1].setMapFragmentsPos(offset);
        bridge[1].numberMove = 0;
        offset += BRIDGE_LENGTH;

        bridgeRight[0].setMapFragmentsPos(offset);
        bridgeRight[0].numberMove = 0;
        offset += BRIDGE_RIGHT_LENGTH;

        bridge[2].setMapFragmentsPos(offset);
        bridge[2].numberMove = 0;
        offset += BRIDGE_LENGTH;

        bridgeLeft[1].setMapFragmentsPos(offset);
        bridgeLeft[1].numberMove = 0;
        offset += BRIDGE_LEFT_LENGTH;

        bridge[3].setMapFragmentsPos(offset);
        bridge[3].numberMove = 0;
        offset += BRIDGE_LENGTH;

        bridgeRight[1].setMapFragmentsPos(offset);
        bridgeRight[1].numberMove = 0;
        offset += BRIDGE_RIGHT_LENGTH;
    }

    /// <summary>
    /// Pattern H H L R H R L H, 1.15 apart, which adds 9.2 to offset.
    /// </summary>
    private void setHighwayPos()
    {
        highway[0].setMapFragmentsPos(offset);
        highway[0].numberMove = 0;
        offset += HIGHWAY_LENGTH;

        highway[1].setMapFragmentsPos(offset);
        highway[1].numberMove = 0;
        offset += HIGHWAY_LENGTH;

        highwayLeft[0].setMapFragmentsPos(offset);
        highwayLeft[0].numberMove = 0;
        offset += HIGHWAY_LENGTH;

        highwayRight[0].setMapFragmentsPos(offset);
        highwayRight[0].numberMove = 0;
        offset += HIGHWAY_LENGTH;

        highway[2].setMapFragmentsPos(offset);
        highway[2].numberMove = 0;
        offset += HIGHWAY_LENGTH;

        highwayRight[1].setMapFragmentsPos(offset);
        highwayRight[1].numberMove = 0;
        offset += HIGHWAY_LENGTH;

        highwayLeft[1].setMapFragmentsPos(offset);
        highwayLeft[1].numberMove = 0;
        offset += HIGHWAY_LENGTH;

        highway[3].setMapFragmentsPos(offset);
        highway[3].numberMove = 0;
        offset += HIGHWAY_LENGTH;
    }

    /// <summary>
    /// Rebuilds and lays out everything as on Start, so currentMapIndex and mapStep start again
    /// from zero.
    /// </summary>
    public void recreate()
    {
        int i = 0;
        for (; i < beach.Length; i++)
            beach[i].destroy();
        for (i = 0; i < western.Length; i++)
            western[i].destroy();
        for (i = 0; i < snow.Length; i++)
            snow[i].destroy();
        for (i = 0; i < lava.Length; i++)
            lava[i].destroy();
        for (i = 0; i < tunnel.Length; i++)
            tunnel[i].destroy();
        for (i = 0; i < bridge.Length; i++)
            bridge[i].destroy();
        for (i = 0; i < bridgeLeft.Length; i++)
            bridgeLeft[i].destroy();
        for (i = 0; i < bridgeRight.Length; i++)
            bridgeRight[i].destroy();
        for (i = 0; i < highway.Length; i++)
            highway[i].destroy();
        for (i = 0; i < highwayLeft.Length; i++)
            highwayLeft[i].destroy();
        for (i = 0; i < highwayRight.Length; i++)
            highwayRight[i].destroy();
        for (i = 0; i < windMill.Length; i++)
            windMill[i].destroy();
        for (i = 0; i < windMillLeft.Length; i++)
            windMillLeft[i].destroy();

        Destroy(road);
        Destroy(leftBound);
        Destroy(rightBound);

        initMapElement();
        resetMapPos();
    }
}
