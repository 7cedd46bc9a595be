/*
 * Draws the game-over screen with IMGUI: a see-through backdrop, the title and frame, then the
 * score, bonus, coin and total labels. The restart and main-menu buttons are drawn separately
 * through renderButtons. All textures and the game state come from the MenuRenderer passed in.
 * Restart reloads the action scene; exit restores normal time and fades back to the main menu.
 */
using UnityEngine;

public class GameOverMenu
{
    MenuRenderer menuRenderer;
    ImageButton restart;
    ImageButton exit;
    Rect gameOverTextPos;
    Rect gameOverFramePos;
    Rect scorePos;
    Rect bonusPos;
    Rect totalPos;
    Rect coinPos;
    Rect background;

    public GameOverMenu(MenuRenderer menuRenderer)
    {
        
        this.menuRenderer = menuRenderer;
        // Positions are fixed pixel rects: restart at y 550, main menu at y 625.
        restart = new ImageButton(menuRenderer.restart,menuRenderer.restartClick, new Rect(115, 550, 250, 50));
        restart.setClickListener(new RestartListener(menuRenderer));

        exit = new ImageButton(menuRenderer.mainMenu,menuRenderer.mainMenuClick, new Rect(115, 625, 250, 50));
        exit.setClickListener(new ExitListener());

        gameOverTextPos = new Rect(40,0,400,150);
        gameOverFramePos = new Rect(40,200,400,300);
        scorePos = new Rect(220,230,300,50);
        bonusPos = new Rect(220,295,300,50);
        totalPos = new Rect(220,430,300,50);     
        coinPos = new Rect(220,360,300,50);
        background = new Rect(0, 0, 500, 1000);
    }

    public void render()
    {
        // Alpha 220 makes the backdrop slightly see-through; the color is reset to white so later
        // textures draw fully opaque.
        GUI.color = new Color32(255,255,255,220);
        GUI.DrawTexture(background, menuRenderer.frameBackground);
        GUI.color = Color.white;
        GUI.DrawTexture(gameOverTextPos, menuRenderer.gameOverText);
        GUI.DrawTexture(gameOverFramePos, menuRenderer.gameOverFrame);
        // Numbers use font size 30, then the size goes back to 20, because GUI.skin is shared by
        // all IMGUI drawing.
        GUI.skin.label.fontSize = 30;        
        GUI.Label(scorePos, "" + (int)menuRenderer.game.score);
        // Bonus is score times the multiplier minus score, what the multiplier adds to the saved
        // score. For example, score 100 with multiplier 3 gives 100*3 - 100 = 200.
        GUI.Label(bonusPos, "" + ((int)menuRenderer.game.score*MissionManager.getScoreMultiplier(menuRenderer.game.userProfile.Mission) - (int)menuRenderer.game.score));
        GUI.Label(coinPos, "" + (menuRenderer.game.coin));
        // The total adds score and coins only, without the bonus: a score of 100 and 25 coins
        // shows 125.
        GUI.Label(totalPos, "" + ((int)menuRenderer.game.score + menuRenderer.game.coin));
        GUI.skin.label.fontSize = 20;
    }

    public void renderButtons(){
        restart.draw();
        exit.draw();
    }  

    #region Clicked Listener
    public class RestartListener : ClickListener
    {
        MenuRenderer menuRenderer;
        public RestartListener(MenuRenderer menuRenderer)
        {
            this.menuRenderer = menuRenderer;
        }

        public override void onClick()
        {
            Application.LoadLevel("ActionPhaseScene");
        }
    }

    public class ExitListener : ClickListener
    {

        public ExitListener()
        {
        }

        public override void onClick()
        {
            // Time.timeScale is global and survives level loads, so it is set back to 1 before
            // going to the main menu.
            Time.timeScale = 1;
			AutoFade.LoadLevel("MainMenuScene", 0.5f, 0.5f,Color.black);
        }
    }

    public class ShareListener : ClickListener
    {

        public ShareListener()
        {
        }

        public override void onClick()
        {
        }
    }
    #endregion
}
