/*
 * Left bridge piece, 1.85 long; created with 0 fragments, its moveVector is zero, so every recycle
 * jumps one whole loop.
 */
using UnityEngine;

public class BridgeLeft : MapElement
{
    public BridgeLeft(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.BRIDGE_LEFT_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(-0.03f, -0.02f, 0.00f);
    }

    /// <summary>
    /// Placement nudge; carries the model 2.21 ahead of its laid-out z.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(0.0289f, 0.0095f, 2.21f);
    }
}
