/*
 * Draws the in-play controls (the pause and whistle buttons, whistle count, speed clock and brake)
 * and reads raw mouse or touch input to drive nitro and brake. A press on the clock area starts
 * nitro and a press on the brake area starts the brake, while any release resets both. Pause and
 * whistle clicks go through ClickListener subclasses attached to ImageButtons.
 */
using UnityEngine;

public class PlayButtonRenderer
{
	//Player's buttons when playing, created at this section
	//1. Pause:

	private ImageButton pause;	//Pause the game

	//2.Whistle
	private ImageButton whistle; //Whistle signal

	//Player's number of whistle
	private Rect numberWhistlePos;
	//Player's velocity clock
	private Rect velocityClockPos;
	//Player's brake button
	private Rect brakePos;
	
	private MenuRenderer menuRenderer;

	#region Constructor
	public PlayButtonRenderer(MenuRenderer menuRenderer)
	{
		this.menuRenderer = menuRenderer;
		pause = new ImageButton(menuRenderer.pauseTexture, menuRenderer.pauseTextureClick, new Rect(80, 0, 40, 40));
		pause.setClickListener(new PauseListener(menuRenderer));

        brakePos = new Rect(380, 400, 100, 75);
		
		whistle = new ImageButton(menuRenderer.whistleTexure, menuRenderer.whistleTextureClick, new Rect(0, 400, 150, 75));
		// Full 480 width with aspect-ratio height plus 15; e.g., a 480x240 texture gives 255, and
		// the next line puts y at 800 - 255 = 545, flush with the bottom.
		velocityClockPos = new Rect(0, 0, 480, menuRenderer.velocityClockTexture.height * 480f / menuRenderer.velocityClockTexture.width + 15);
		velocityClockPos.y = 800 - velocityClockPos.height;
        numberWhistlePos = new Rect(45, 435, 150, 75);

        // WhistleListener copies menuRenderer.carController here, so MenuRenderer must set it
        // before building this class.
        setCarController(menuRenderer);
        
	}
	#endregion
    #region Listeners
	public class PauseListener : ClickListener
	{
		private MenuRenderer menuRenderer;
		public PauseListener(MenuRenderer menuRenderer)
		{
			this.menuRenderer = menuRenderer;
		}
		public override void onClick()
		{
            // The click plays whenever sound is on, even when the state is neither RUNNING nor
            // PAUSE and nothing else happens.
            if (menuRenderer.game.settings.IsSoundOn) StaticSound.click.audio.Play();
			if (menuRenderer.game.gameState == Game.GAME_STATE.RUNNING)
			{
				menuRenderer.game.pause();
                menuRenderer.game.soundController.stopAllSoundEffect();
			}
			else if (menuRenderer.game.gameState == Game.GAME_STATE.PAUSE)
			{
				menuRenderer.game.resume();
                menuRenderer.game.soundController.replayMoveSound();
			}
		}
	}
	

    public class WhistleListener : ClickListener
    {
        private CarController carController;
        private MenuRenderer menuRenderer;
        public WhistleListener(MenuRenderer menuRenderer)
        {
            this.carController = menuRenderer.carController;
            this.menuRenderer = menuRenderer;
        }
        public override void onClick()
        {
            // Acts only while RUNNING; no whistle count or cooldown is checked here.
            if (menuRenderer.game.gameState == Game.GAME_STATE.RUNNING)
            {
                carController.useWhistle();
                if (menuRenderer.game.settings.IsSoundOn) StaticSound.click.audio.Play();
            }
        }
    }
    #endregion
    #region Render
    /// <summary>
    /// Maps screen pixels to the 480x800 GUI space, the inverse of MenuRenderer's matrix; e.g., on
    /// 1080x1920 a flipped point (540, 960) becomes (240, 400). Being a static initializer, it uses
    /// the screen size at first use of the class.
    /// </summary>
    public static Vector2 SCALE = new Vector2(480.0f / Screen.width, 800.0f / Screen.height) ;
	public void render()
	{
		pause.draw();

        whistle.draw();

        GUI.DrawTexture(velocityClockPos, menuRenderer.velocityClockTexture);

        GUI.Label(numberWhistlePos, "" + menuRenderer.game.userProfile.NumberWhistle);

        // The pressed texture shows while brakeState is USING.
        if(menuRenderer.carController.carItem.brakeState == BaseItem.ITEM_STATE.USING)
        {
            GUI.DrawTexture(brakePos, menuRenderer.brakeTextureClick);
        }
        else
        {
            GUI.DrawTexture(brakePos, menuRenderer.brakeTexture);
        }

		if (menuRenderer.game.gameState == Game.GAME_STATE.RUNNING)
		{
            // The editor treats the mouse as one touch; builds read touches.
            if (Application.isEditor)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Vector2 pos = Input.mousePosition;
                    // Input y grows upward and GUI y downward, so it is flipped before scaling.
                    pos.y = Screen.height - pos.y;
                    pos.Scale(SCALE);
                    // The clock is tested first, so a point inside both areas starts nitro only.
                    if (velocityClockPos.Contains(pos))
                    {
                        if (menuRenderer.game.settings.IsSoundOn) StaticSound.click.audio.Play();
                        menuRenderer.carController.useNitro();
                    }
                    else if(brakePos.Contains(pos))
                    {
                        if (menuRenderer.game.settings.IsSoundOn) StaticSound.click.audio.Play();
                        menuRenderer.carController.useBrake();

                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    Vector2 pos = Input.mousePosition;
                    pos.y = Screen.height - pos.y;
                    pos.Scale(SCALE);
                    
                        // Release anywhere resets both nitro and brake, whichever was pressed.
                        menuRenderer.carController.resetNitro();
                        menuRenderer.carController.resetBrake();
                    
                }
            }
            else if (Input.touchCount > 0)
            {
                // Each touch is handled alone: a new touch on the clock or brake starts that
                // action, and any touch ending resets both, so lifting one finger also ends the
                // other finger's action.
                foreach (Touch touch in Input.touches)
                {
                    Vector2 pos = touch.position;
                    pos.y = Screen.height - pos.y;
                    pos.Scale(SCALE);
                    if( touch.phase == TouchPhase.Began)
                    {
                        if (velocityClockPos.Contains(pos))
                        {
                            if (menuRenderer.game.settings.IsSoundOn) StaticSound.click.audio.Play();
                            menuRenderer.carController.useNitro();
                        }
                        else if(brakePos.Contains(pos))
                        {
                            if (menuRenderer.game.settings.IsSoundOn) StaticSound.click.audio.Play();
                            menuRenderer.carController.useBrake();
                        }
                    }
                    else if (  touch.phase == TouchPhase.Ended)
                    {
                        
                            menuRenderer.carController.resetNitro();
                            menuRenderer.carController.resetBrake();
                        }
                }
            }

            
		}
	}
    #endregion

    /// <summary>
    /// Gives the whistle button a listener built from menuRenderer's current carController; the
    /// constructor calls it once.
    /// </summary>
    public void setCarController(MenuRenderer menuRenderer) { whistle.setClickListener(new WhistleListener(menuRenderer)); }
}
