/*
 * Tracks the one active item effect and its start time; useItem replaces any previous effect and
 * restarts the timer.
 */
using UnityEngine;

public class Item : BaseItem {
    
    public ITEM_NAME itemUsing;
    public float lastUsingItemTime;
    public float lastItemEffect;
    public Item()
    {
        itemUsing = ITEM_NAME.NOTHING;
    }

    public void useItem(ITEM_NAME itemName)
    {
        itemUsing = itemName;
        lastUsingItemTime = Time.time;
    }

    public void resetItem()
    {
        itemUsing = ITEM_NAME.NOTHING;
    }
}
