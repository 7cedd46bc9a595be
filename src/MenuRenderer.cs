/*
 * Draws all in-game GUI on each OnGUI call in a 480x800 layout scaled to the screen. It holds the
 * textures and font that the helper renderers and menus read through their back reference, plus
 * the carController and game they share. Each call draws the HUD, then, by game state, the
 * countdown, pause menu or game-over menu, and runs the delayed ad and game-over button timers.
 */
using UnityEngine;

public class MenuRenderer : MonoBehaviour
{
    public Texture velocityClockTexture;
    public Texture infoTexture;
    public Texture pauseTexture;
    public Texture pauseTextureClick;
    public Texture brakeTexture;
    public Texture brakeTextureClick;
    public Texture whistleTexure;
    public Texture whistleTextureClick;
    public Texture lifeTexture;
    public Font font;

    //Pause Menu
    public Texture pauseFrame;
    public Texture resume;
    public Texture resumeClick;
    public Texture option;
    public Texture optionClick;
    public Texture exit;
    public Texture exitClick;

    public Texture soundOn;
    public Texture soundOff;
    public Texture vibrateOn;
    public Texture vibrateOff;
    public Texture back;
    public Texture backClick;

    //GameOver Menu
    public Texture gameOverText;
    public Texture gameOverFrame;
    public Texture mainMenu;
    public Texture mainMenuClick;

    public Texture restart;
    public Texture restartClick;
    public Texture share;
    public Texture shareClick;

    public Texture frameBackground;

    public Texture starIcon;
    public Texture x2Icon;
    public Texture magnetIcon;

    
    PauseMenu pauseMenu;
    GameOverMenu gameOverMenu;
    PlayButtonRenderer playButtonRenderer;
    InfoRenderer infoRenderer;

    private bool isAdShown;
    private float adWaitTime;
    private float gameOverWaitTime;
    private bool isAdWaiting;
    private bool isGameOverWaiting;
    /// <summary>
    /// Found in Start from the Player object; public so the helper classes can read it.
    /// </summary>
    public CarController carController = null;
    public Game game = null;

    #region MonoBehaviour Functions

    void Start()
    {
        adWaitTime = 0;
        gameOverWaitTime = 0;
        isAdWaiting = false;
        isGameOverWaiting = false;
        isAdShown = false;
        //Init all GUI components
        carController = (CarController)GameObject.Find("Player").GetComponent("CarController");
        playButtonRenderer = new PlayButtonRenderer(this);
        infoRenderer = new InfoRenderer(this);
        // No GUILayout calls are made, so Unity's layout pass for OnGUI is turned off.
        useGUILayout = false;
        game = (Game)GameObject.Find("GameManager").GetComponent("Game");
        // PauseMenu reads game.settings in its constructor, so game must be found first.
        pauseMenu = new PauseMenu(this);
        gameOverMenu = new GameOverMenu(this);
	
    }

    void OnGUI()
    {
        // During GAME_OVER isAdWaiting is re-armed every pass, so the ad is tried once adWaitTime
        // passes 1 s and retried while it is not loaded; isAdShown stops a second show.
        if(isAdWaiting == true)
        {
            adWaitTime += Time.deltaTime;
            if(adWaitTime > 1f)
            {
                if (isAdShown == false)
                {
                    if (GameObject.Find("Admob").GetComponent<AdmobControl>().interstitial.IsLoaded())
                    {
                        GameObject.Find("Admob").GetComponent<AdmobControl>().interstitial.Show();
                        isAdShown = true;
                    }
                }
                isAdWaiting = false;
            }
        }
        // Scales the 480x800 design space to the screen; e.g., on 1080x1920 each unit is 2.25 by
        // 2.4 pixels.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/480f, Screen.height/800f, 1f));
        // Draw order sets layering: info bar, buttons, labels, then the state overlay on top.
        infoRenderer.renderImage();
        playButtonRenderer.render();
        infoRenderer.renderLabel();
        switch (game.gameState)
        {
            case Game.GAME_STATE.STARTING:
                showCountDown();
                break;
            case Game.GAME_STATE.PAUSE:
                pauseMenu.render();
                break;
            // The game-over frame draws here at once; its buttons come from renderButtons below
            // after the delay.
            case Game.GAME_STATE.GAME_OVER:
                gameOverMenu.render();
                isAdWaiting =true;
                isGameOverWaiting = true;
                break;
            default:
                break;
        }
        // GAME_OVER re-arms isGameOverWaiting every pass, so once gameOverWaitTime passes 4 s
        // renderButtons runs on every pass while the game is over.
        if(isGameOverWaiting == true)
        {
            gameOverWaitTime += Time.deltaTime;
            if (gameOverWaitTime > 4f)
            {
                gameOverMenu.renderButtons();
                isGameOverWaiting = false;
            }
        }
    }
    #endregion

    #region Other methods
    /// <summary>
    /// Shows 3 minus the whole seconds of startTime; e.g., startTime 1.4 shows 2.
    /// </summary>
    private void showCountDown()
    {
        // The single digit 1 is placed at x 185 instead of 165.
        if (3 - (int)game.startTime == 1)
        {
            GUI.skin.label.fontSize = 200;
            GUI.Label(new Rect(185, 300, 200, 200), "" + (3 - (int)game.startTime));
            GUI.skin.label.fontSize = 20;
        }
        else
        {
            GUI.skin.label.fontSize = 200;
            GUI.Label(new Rect(165, 300, 200, 200), "" + (3 - (int)game.startTime));
            GUI.skin.label.fontSize = 20;
        }
    }
    #endregion
}
