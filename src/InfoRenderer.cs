/*
 * Draws the HUD in MenuRenderer's 480x800 GUI space: renderImage draws the info bar and one icon
 * per life, and renderLabel draws speed, elapsed time, score, meter and, while an item effect is
 * active, its icon and remaining seconds. All values are read live from MenuRenderer's game and
 * carController on each call.
 */
using UnityEngine;

public class InfoRenderer
{
    private Rect velocityInfo;
    private Rect info;
    private Rect score;
    private Rect meter;
    private Rect time;
    private Rect itemPos;
    private Rect itemText;

    private MenuRenderer menuRenderer;

    private float fixedTime;
    private int playerLife;
    private int i;
    #region Constructor
    public InfoRenderer(MenuRenderer menuRenderer)
    {
        this.menuRenderer = menuRenderer;
        // Height keeps the texture's aspect ratio at 480 wide; e.g., a 960x200 texture gives 100.
        info = new Rect(0, 0, 480, menuRenderer.infoTexture.height * 480f / menuRenderer.infoTexture.width);
        velocityInfo = new Rect(215, 720, 200, 100);
        time = new Rect(20, 80, 200, 100);
        score = new Rect(380, 30, 200, 100);
        meter = new Rect(380, 80, 200, 100);
        itemPos = new Rect(180, 20, 40, 40);
        itemText = new Rect(250, 10, 100, 50);
    }
    #endregion

    #region Image

    public void renderImage()
    {
        

        GUI.DrawTexture(info, menuRenderer.infoTexture);
        playerLife = menuRenderer.carController.carManager.life;
        // Icons sit side by side at x = icon width times i; zero lives draws none.
        for(i = 0; i < playerLife; i++)
        {
            GUI.DrawTexture(new Rect(menuRenderer.lifeTexture.width * i, 35, menuRenderer.lifeTexture.width, menuRenderer.lifeTexture.height), menuRenderer.lifeTexture);
        }

        
    }
    #endregion

    #region Label
	
	public void renderLabel()
    {
        GUI.skin.font = menuRenderer.font;
        GUI.Label(velocityInfo, "" + (int)menuRenderer.carController.movingVector.z);
        fixedTime = menuRenderer.game.stateTime;
        // Hours, minutes and seconds without padding; e.g., 3725 s shows 1 - 2 - 5.
        GUI.Label(time, "" + (int)(fixedTime / 3600) + " - " + (int)(fixedTime / 60) % 60 + " - " + (int)(fixedTime % 60));
        GUI.Label(score, "" + (int)menuRenderer.game.score);
        GUI.Label(meter, "" + (int)menuRenderer.game.meter);
        // NOTHING and COIN fall to the default case and draw nothing.
        switch(menuRenderer.carController.item.itemUsing)
        {
            case BaseItem.ITEM_NAME.MAGNET:
                GUI.DrawTexture(itemPos, menuRenderer.magnetIcon);
                // Remaining time is truncated; with 4.5 s elapsed, 21 - 4.5 = 16.5 shows 16. The
                // size goes back to 20 for the other labels.
                GUI.skin.label.fontSize = 50;
                GUI.Label(itemText, "" + (int)(BaseItem.MAGNET_TIME - (Time.time - menuRenderer.carController.item.lastUsingItemTime)));
                GUI.skin.label.fontSize = 20;
                break;
            case BaseItem.ITEM_NAME.MULTIPLY:
                GUI.DrawTexture(itemPos, menuRenderer.x2Icon);
                GUI.skin.label.fontSize = 50;
                GUI.Label(itemText, "" + (int)(BaseItem.MULTIPLY_TIME - (Time.time - menuRenderer.carController.item.lastUsingItemTime)));
                GUI.skin.label.fontSize = 20;
                break;
            case BaseItem.ITEM_NAME.STAR:
                GUI.skin.label.fontSize = 50;
                GUI.DrawTexture(itemPos, menuRenderer.starIcon);
                GUI.Label(itemText, "" + (int)(BaseItem.STAR_TIME - (Time.time - menuRenderer.carController.item.lastUsingItemTime)));
                GUI.skin.label.fontSize = 20;
                break;
            default:
                break;
        }
    }
    #endregion
}
