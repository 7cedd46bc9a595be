/*
 * Straight bridge piece, 2.4 long; created with 0 fragments, so its moveVector is zero and every
 * recycle is a full mapStep jump.
 */
using UnityEngine;

public class Bridge : MapElement
{
    public Bridge(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.BRIDGE_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(-0.03f, -0.02f, 0.00f);
    }

    /// <summary>
    /// Placement nudge that carries the model 0.73 ahead in z.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(0.03f, 0.01f, 0.73f);
    }
}
