/*
 * Tunnel piece, 3.4 long, placed between theme blocks; created with 0 fragments, so each recycle
 * jumps a whole loop.
 */
using UnityEngine;

public class Tunnel : MapElement
{
    public Tunnel(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.TUNNEL_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(-0.01f, -0.01f, 0.00f);
    }

    /// <summary>
    /// Puts the model 4.45 ahead of the z given by resetMapPos.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(0.00f, 0.00f, 4.45f);
    }
}
