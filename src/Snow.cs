/*
 * Snow tile piece, starting raised at y 0.045; it hops 6 × 1.16 = 6.96 per recycle.
 */
using UnityEngine;

public class Snow : MapElement
{
    public Snow(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.SNOW_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(0.05f, 0.045f, 0.00f);
    }

    /// <summary>
    /// Placement nudge: down 0.01 and back 0.035 in z.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(0.000f, -0.010f, -0.035f);
    }
}
