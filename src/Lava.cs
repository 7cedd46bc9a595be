/*
 * Lava tile piece, 1.165 long; six pieces hop 6 × 1.165 = 6.99 along z until maxMove is reached.
 */
using UnityEngine;

public class Lava : MapElement
{
    public Lava(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.LAVA_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(0.02f, 0.215f, 0.00f);
    }

    /// <summary>
    /// Placement nudge: slightly left in x and back in z.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(-0.002f, 0.00f, -0.015f);
    }
}
