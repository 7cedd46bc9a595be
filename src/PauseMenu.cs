/*
 * Pause overlay with two pages in one frame: the main page with resume, option and exit, and the
 * option page with sound and vibrate toggles and back. isOptionMenu selects which page render
 * draws, and the nested listener classes connect each control to Game, Settings, SoundController,
 * the scene loader or the page switch. Both pages use the same three rows at y 325, 425 and 525.
 */
using UnityEngine;

public class PauseMenu
{
    private MenuRenderer menuRenderer;

    //Player's buttons when they choice to be paused
    private ImageButton resume; //Return to the game
    private ImageButton option; //Options for the game
    private ImageButton exit;   //Return to Main Menu

    //Player's Toggle buttons when they choice to go on "option" menu
    private ToggleButton sound;
    private ToggleButton vibrate;
    private ImageButton back;   //Return to the pauseMenu
    private Rect frame;

    /// <summary>
    /// False shows the main page, true the option page.
    /// </summary>
    private bool isOptionMenu;

    #region Constructor
    public PauseMenu(MenuRenderer menuRenderer)
    {
        this.menuRenderer = menuRenderer;
        isOptionMenu = false;
        // In MenuRenderer's 480x800 space this 300x400 frame is centered: 90 + 300 + 90 = 480 and
        // 200 + 400 + 200 = 800.
        frame = new Rect(90, 200, 300, 400);
        //ImageButton init
        resume = new ImageButton(menuRenderer.resume, menuRenderer.resumeClick, new Rect(115, 325, 250, 50));
        resume.setClickListener(new ResumeListener(menuRenderer));

        option = new ImageButton(menuRenderer.option, menuRenderer.optionClick, new Rect(115, 425, 250, 50));
        option.setClickListener(new OptionListener(this));

        exit = new ImageButton(menuRenderer.exit, menuRenderer.exitClick, new Rect(115, 525, 250, 50));
        exit.setClickListener(new ExitListener());

        sound = new ToggleButton(menuRenderer.soundOn, menuRenderer.soundOff, new Rect(115, 325, 250, 50));
        sound.setChangeListener(new SoundListener(menuRenderer));
        // Toggles start from the saved settings, read here once; later changes go through the
        // listeners.
        sound.setChecked(menuRenderer.game.settings.IsSoundOn);
		
        vibrate = new ToggleButton(menuRenderer.vibrateOn, menuRenderer.vibrateOff, new Rect(115, 425, 250, 50));
        vibrate.setChangeListener(new VibrateListener(menuRenderer));
        vibrate.setChecked(menuRenderer.game.settings.IsVibrateOn);

        back = new ImageButton(menuRenderer.back, menuRenderer.backClick, new Rect(115, 525, 250, 50));
        back.setClickListener(new BackListener(this));

        // 500x1000 covers the whole 480x800 space.
        background = new Rect(0, 0, 500, 1000);
    }
    #endregion

    #region ClickListener for Options
    public class ResumeListener : ClickListener
    {
        private MenuRenderer menuRenderer;

        public ResumeListener(MenuRenderer menuRenderer)
        {
            this.menuRenderer = menuRenderer;

        }

        public override void onClick()
        {
            // Only resumes; unlike PauseListener it does not call replayMoveSound.
            menuRenderer.game.resume();
        }
    }

    public class OptionListener : ClickListener
    {
        private PauseMenu pauseMenu;


        public OptionListener(PauseMenu pauseMenu)
        {
            this.pauseMenu = pauseMenu;
        }

        public override void onClick()
        {
            pauseMenu.changeToOptionMenu();
        }
    }

    public class ExitListener : ClickListener
    {

        public ExitListener()
        {

        }

        public override void onClick()
        {
            // Time scale persists across scene loads, so it is restored from the pause value of 0
            // before loading the main menu.
            Time.timeScale = 1f;
            AutoFade.LoadLevel("MainMenuScene", 0.5f, 0.5f, Color.black);
        }
    }
    #endregion

    #region ChangeListeners for Options
    public class SoundListener : ChangeListener
    {
        private MenuRenderer menuRenderer;

        public SoundListener(MenuRenderer menuRenderer)
        {
            this.menuRenderer = menuRenderer;
        }

        /// <summary>
        /// Stores 1 for on and 0 for off, then restarts or stops all sound so the change is heard
        /// at once.
        /// </summary>
        public override void toggleOn() {
            menuRenderer.game.settings.saveSound(1);
            menuRenderer.game.soundController.restartSound();
        }
        public override void toggleOff() {
            menuRenderer.game.settings.saveSound(0);
            menuRenderer.game.soundController.stopAll();
        }
    }

    public class VibrateListener : ChangeListener
    {
        private MenuRenderer menuRenderer;
        public VibrateListener(MenuRenderer menuRenderer)
        {
            this.menuRenderer = menuRenderer;
        }

        /// <summary>
        /// Only stores the preference; nothing here triggers vibration.
        /// </summary>
        public override void toggleOn() { menuRenderer.game.settings.saveVibrate(1); }
        public override void toggleOff() { menuRenderer.game.settings.saveVibrate(0); }
    }

    public class BackListener : ClickListener
    {
        private PauseMenu pauseMenu;
        public BackListener(PauseMenu pauseMenu)
        {
            this.pauseMenu = pauseMenu;
        }
        public override void onClick()
        {
            pauseMenu.changeToPauseMenu();
        }
    }

    #endregion

    #region Render

    
    private Rect background;
    public void render()
    {
        // Alpha 220 of 255 lets the game show faintly through; the color goes back to white so the
        // frame and buttons draw opaque.
        GUI.color = new Color32(255, 255, 255, 220);
        GUI.DrawTexture(background, menuRenderer.frameBackground);
        GUI.color = Color.white;
        GUI.DrawTexture(frame, menuRenderer.pauseFrame);
        if (!isOptionMenu)
        {
            resume.draw();
            option.draw();
            exit.draw();
        }
        else
        {
            sound.draw();
            vibrate.draw();
            back.draw();
        }
    }
    #endregion

    /// <summary>
    /// Nothing resets this on resume, so reopening pause shows the page last left open.
    /// </summary>
    public void changeToOptionMenu()
    {
        this.isOptionMenu = true;
    }

    public void changeToPauseMenu()
    {
        this.isOptionMenu = false;
    }
}
