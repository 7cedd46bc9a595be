/*
 * Animates a pickup while the game runs: it spins, is removed through ItemManager once the camera
 * passes it, and, if it is a coin and the player's magnet is active, slides toward the player.
 */
using UnityEngine;

public class ItemController : MonoBehaviour{
    private Game game;
    private CarController carController;
    private ItemManager itemManager;
	private GameObject player;
    private int id;

    #region MonoBehavior functions

    void Start()
    {
        GameObject gameObject = GameObject.Find("GameManager");
        game = (Game)gameObject.GetComponent("Game");
		player = GameObject.Find("Player");
        itemManager = (ItemManager)gameObject.GetComponent("ItemManager");
        carController = (CarController)player.GetComponent("CarController");
    }

    void FixedUpdate()
    {
        if (game.gameState == Game.GAME_STATE.RUNNING)
        {
            
            // Chooses by GameObject name: Magnet spins about z, every other item about y, 5
            // degrees per fixed step.
            if (this.name == "Magnet")
            {
                transform.Rotate(0, 0, -5);
            }
            else
            {
                transform.Rotate(0, -5, 0);
            }
            if (Camera.main.transform.position.z >= transform.position.z)
            {
                // Removes the root object; the rest of this step still runs afterward.
                itemManager.removeFromItemList(this.transform.root.gameObject);
            }
            if (this.name == "Coin" && carController.item.itemUsing == Item.ITEM_NAME.MAGNET && player != null)
            {
                if (Vector3.Distance(transform.position, player.transform.position) < ItemManager.MAGNET_DISTANCE)
                {
                    // Closes a quarter of the x and z gap per step and keeps y; e.g., a coin 8
                    // units away is 6 away after one step.
                    transform.position += new Vector3((player.transform.position.x - transform.position.x) / 4, 0, (player.transform.position.z - transform.position.z) / 4);
                }
            }

        }
    }
	#endregion
    #region Set and get
    public void setID(int id) { this.id = id; }
    public int getID() { return id; }
    #endregion
}
