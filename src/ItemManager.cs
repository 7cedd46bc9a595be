/*
 * Spawns pickups ahead of the player. When generation is on and no earlier item is left, it takes
 * up to three lane IDs from a pool and fills each lane with a coin row or a single star,
 * multiplier or magnet. Items are placed from the player car's z and the lane x in
 * mapManager.itemPos. Removing an item returns its lane ID to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public const float MAGNET_DISTANCE = 0.5f;

    private GameObject coin, star, magnet, multiply;
    private bool isNeedGenerateItem = true;
    private GameObject game;
    private MapManager mapManager;
    private CarManager carManager;
    /// <summary>
    /// the listItem is just for destroy objects, when restart game
    /// </summary>
    private List<GameObject> itemList;
    private float itemType;
    private int numberItemRows, numberCoins;
    /// <summary>
    /// allocateID returning -1 means no lane is free, and that row is skipped.
    /// </summary>
    private ID_Pool idPool;
    private int itemPos;
    /// <summary>
    /// Loop counter shared by FixedUpdate and needGenerateItem.
    /// </summary>
    private int i;

    private void Start()
    {
        itemList = new List<GameObject>();
        game = transform.root.gameObject;
        mapManager = (MapManager)game.GetComponent("MapManager");
        carManager = (CarManager)game.GetComponent("CarManager");
        coin = Resources.Load<GameObject>(BaseItem.getItemPrefab(BaseItem.ITEM_NAME.COIN));
        star = Resources.Load<GameObject>(BaseItem.getItemPrefab(BaseItem.ITEM_NAME.STAR));
        magnet = Resources.Load<GameObject>(BaseItem.getItemPrefab(BaseItem.ITEM_NAME.MAGNET));
        multiply = Resources.Load<GameObject>(BaseItem.getItemPrefab(BaseItem.ITEM_NAME.MULTIPLY));

        // The pool size equals the lane count, so mapManager.itemPos must already exist when this
        // runs.
        idPool = new ID_Pool(mapManager.itemPos.Length);
    }

    private void FixedUpdate()
    {
        // A new batch starts only after every item of the last batch has been removed or cleared.
        if (isNeedGenerateItem && itemList.Count == 0)
        {
            // The integer Range excludes its upper bound, giving 0 to 3 rows; an empty batch
            // leaves the list empty, so the next FixedUpdate tries again.
            numberItemRows = Random.Range(0, 4);
            for (i = 0; i < numberItemRows; i++)
            {
                itemPos = idPool.allocateID();
                if (itemPos == -1)
                    continue;
                // Roll from 0 to 100: above 45 gives coins (about 55%), above 30 a star, above 15
                // a multiplier, otherwise a magnet.
                itemType = Random.Range(0.00f, 100.00f);
                if (itemType > 45)
                {
                    // 3 to 10 coins, all in one lane and sharing its ID.
                    numberCoins = Random.Range(3, 11);
                    for (int coinIndex = 0; coinIndex < numberCoins; coinIndex++)
                        itemList.Add(init(BaseItem.ITEM_NAME.COIN, coinIndex, itemPos));
                }
                else if (itemType <= 45 && itemType > 30)
                    itemList.Add(init(BaseItem.ITEM_NAME.STAR, 0, itemPos));
                else if (itemType > 15 && itemType <= 30)
                    itemList.Add(init(BaseItem.ITEM_NAME.MULTIPLY, 0, itemPos));
                else
                    itemList.Add(init(BaseItem.ITEM_NAME.MAGNET, 0, itemPos));
            }
        }
    }

    private GameObject init(BaseItem.ITEM_NAME itemName, int index, int pos)
    {
        GameObject gameObject;
        switch (itemName)
        {
            case BaseItem.ITEM_NAME.COIN:
                gameObject = (GameObject)Instantiate(coin);
                break;
            case BaseItem.ITEM_NAME.STAR:
                gameObject = (GameObject)Instantiate(star);
                break;
            case BaseItem.ITEM_NAME.MAGNET:
                gameObject = (GameObject)Instantiate(magnet);
                break;
            case BaseItem.ITEM_NAME.MULTIPLY:
                gameObject = (GameObject)Instantiate(multiply);
                break;
            default:
                gameObject = (GameObject)Instantiate(coin);
                break;
        }

        gameObject.SetActive(true);
        gameObject.name = BaseItem.getItemName(itemName);
        ItemController controller = gameObject.AddComponent<ItemController>();
        controller.setID(pos);
        Vector3 newPos = carManager.playerCar.transform.position;
        newPos.x = mapManager.itemPos[pos];
        newPos.y = 0.01f;
        // Items start 5 ahead of the car and each coin sits 0.15 further on, so coin index 4 lands
        // at car z + 5.6.
        newPos.z += 5 + 0.15f * index;
        gameObject.transform.position = newPos;
        return gameObject;
    }

    /// <summary>
    /// true destroys every item and makes a fresh pool, dropping the lane IDs old items held; false
    /// only pauses spawning.
    /// </summary>
    public void needGenerateItem(bool value)
    {
        isNeedGenerateItem = value;
        if (isNeedGenerateItem)
        {
            idPool = new ID_Pool(mapManager.itemPos.Length);
            for (i = itemList.Count - 1; i > -1; i--)
                Destroy(itemList[i]);
            itemList.Clear();
        }
    }

    public void removeFromItemList(GameObject gameObject)
    {
        // Gives the lane ID back before the object is destroyed.
        ItemController controller = (ItemController)gameObject.GetComponent("ItemController");
        idPool.addID(controller.getID());
        itemList.Remove(gameObject);
        Destroy(gameObject);
    }
}
