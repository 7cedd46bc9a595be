/*
 * Beach tile piece: it hops 6 × 1.16 = 6.96 along z per recycle and starts just left of and below
 * the road origin.
 */
using UnityEngine;

public class Beach : MapElement
{
    public Beach(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.BEACH_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(-0.03f, -0.02f, 0.00f);
    }

    /// <summary>
    /// Applied after each placement by setMapFragmentsPos.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(0.06f, 0.00f, 0.00f);
    }
}
