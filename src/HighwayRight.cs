/*
 * Right highway piece, 1.15 long; created with 0 fragments, so each recycle moves it exactly
 * mapStep.
 */
using UnityEngine;

public class HighwayRight : MapElement
{
    public HighwayRight(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.HIGHWAY_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(-0.03f, -0.02f, 0.00f);
    }

    /// <summary>
    /// Same x and y nudge as the other highway pieces, with 6.63 in z.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(3.08f, 0.035f, 6.63f);
    }
}
