using UnityEngine;

public class Windmill : MapElement
{
    public Windmill(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject) : base(baseMapManager, numberFragments, maxMove, gameObject)
    {
        length = BaseMap.WINDMILL_LENGTH;
        moveVector = new Vector3(0.00f, 0.00f, numberFragments * length);
        mapElement.transform.position = new Vector3(0.03f, 0.005f, 0.00f);
    }

    /// <summary>
    /// Recycles only once the camera is two lengths (2.3) past the start, rather than one. With
    /// maxMove 0, every recycle is a full mapStep jump.
    /// </summary>
    public override void Update()
    {
        if (Camera.main.transform.position.z >= mapElement.transform.position.z + length * 2)
        {
            //the map is moving round by round, [0][1][2], [0][1][2],...
            //however, islands are going to the left or right
            //Need to sure only has one island on the screen
            baseMapManager.currentMapIndex++;
            if (numberMove >= maxMove)
            {
                mapElement.transform.position += new Vector3(0.00f, 0.00f, baseMapManager.mapStep - maxMove * moveVector.z);
                numberMove = 0;
            }
            else
            {
                mapElement.transform.position += moveVector;
                numberMove++;
            }
        }
    }

    /// <summary>
    /// Placement-only offset that puts the piece 1.8 back along z, so it begins before its slot.
    /// </summary>
    protected override void move()
    {
        mapElement.transform.position += new Vector3(0.00f, 0.00f, -1.8f);
    }
}
