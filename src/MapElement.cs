/*
 * Base of every road piece. It wraps one instantiated prefab, and each Update checks whether the
 * camera has passed it. A passed piece hops forward by moveVector, or after maxMove hops it jumps
 * so that its total travel equals mapStep.
 */
using UnityEngine;

public abstract class MapElement
{
    protected GameObject mapElement;
    protected BaseMapManager baseMapManager;
    protected Vector3 moveVector;
    protected int maxMove;
    public float length;
    public int numberMove;

    protected abstract void move();

    /// <summary>
    /// Subclass constructors must set length and moveVector, which this base leaves at zero.
    /// </summary>
    public MapElement(BaseMapManager baseMapManager, int numberFragments, int maxMove, GameObject gameObject)
    {
        mapElement = (GameObject)Object.Instantiate(gameObject);
        this.baseMapManager = baseMapManager;
        numberMove = 0;

        this.maxMove = maxMove;
    }

    public virtual void Update()
    {
        if (Camera.main.transform.position.z >= mapElement.transform.position.z + length)
        {
            //the map is moving round by round,[0][1][2], [0][1][2],...
            //however, islands are going to the left or right
            //Need to sure only has one island on the screen
            baseMapManager.currentMapIndex++;
            if (numberMove >= maxMove)
            {
                // Beach example: 4 hops of 6.96 cover 27.84, so this jump is 188.35 − 27.84 =
                // 160.51, making the total exactly one loop. With maxMove 0 the jump is mapStep
                // itself.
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

    public void setMapFragmentsPos(float pos)
    {
        mapElement.transform.position = new Vector3(mapElement.transform.position.x, mapElement.transform.position.y, pos);
        move();
    }

    public void destroy()
    {
        Object.Destroy(mapElement);
    }
}
