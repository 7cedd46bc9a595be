/*
 * Western tile piece, starting 0.04 back in z; it hops 6 × 1.16 = 6.96 per recycle.
 */
using UnityEngine;

public class Western : MapElement
{
    public Western(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.WESTERN_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(-0.01f, -0.0241f, -0.04f);
    }

    /// <summary>
    /// Placement nudge: right 0.015, down 0.005 and back 0.05 in z.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(0.015f, -0.005f, -0.050f);
    }
}
