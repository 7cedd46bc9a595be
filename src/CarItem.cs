/*
 * Per-car state for the whistle, brake and nitro; useWhistle stamps Time.time and updateWhistle
 * measures elapsed time against that stamp.
 */
using UnityEngine;

public class CarItem : BaseItem {

    public bool isUseWhistle;
    private float lastUseWhistle;

    public ITEM_STATE brakeState;

    public ITEM_STATE nitroState;

    public CarItem()
    {
        isUseWhistle = false;
        brakeState = ITEM_STATE.NOT_USE;
        nitroState = ITEM_STATE.NOT_USE;
    }

    public void useWhistle()
    {
        isUseWhistle = true;
        lastUseWhistle = Time.time;
    }

    public void resetWhistle()
    {
        isUseWhistle = false;
        
    }

    /// <summary>
    /// True once WHISTLE_TIME has passed; e.g., a whistle at 10 s reads false until 15 s. It never
    /// clears isUseWhistle.
    /// </summary>
    public bool updateWhistle()
    {
        if (Time.time - lastUseWhistle < WHISTLE_TIME)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    
}
