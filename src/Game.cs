/*
 * Runs the match state machine: STARTING plays a countdown for 3 seconds of scaled time and then
 * starts the cars and music, RUNNING accumulates play time, and Escape toggles between RUNNING and
 * PAUSE. Awake finds the car, item and map managers on the GameManager object and creates the
 * settings and profiles, and Start builds the car, sound and effects. Pausing works by setting
 * Time.timeScale to 0, and recreateAll and restart rebuild the world for a new round.
 */
using UnityEngine;

public class Game : MonoBehaviour
{

    GameObject game;
    Vector3 initialCameraPos;
    //Check the state of game
    public enum GAME_STATE { STARTING, RUNNING, PAUSE, GAME_OVER };
    /// <summary>
    /// ItemController, MenuRenderer and PlayButtonRenderer read this to decide what to draw and
    /// whether items move or input counts.
    /// </summary>
    public GAME_STATE gameState;
    //Score, meter
    public float score;
    //To check whether handle score when using multiply item
    public float scoreAdd;
    public float meter;
    public float meterAdd;

    //Number of coin
    public int coin;

    //State time
    public float stateTime;
    /// <summary>
    /// MenuRenderer.showCountDown displays 3 minus the whole seconds of this value.
    /// </summary>
    public float startTime;
	
    public SoundController soundController;
    public EffectManager effectManager;

    public CarManager carManager;
    public ItemManager itemManager;
    public MapManager mapManager;

    public bool isCountDown;

    public Settings settings;
    public UserProfile userProfile;
    public AchievementProfile achievementProfile;

    private void Awake()
    {
        settings = new Settings();
        userProfile = new UserProfile();
        achievementProfile = new AchievementProfile();

        GameObject gameObject = GameObject.Find("GameManager");
        carManager = (CarManager)gameObject.GetComponent("CarManager");
        itemManager = (ItemManager)gameObject.GetComponent("ItemManager");
        mapManager = (MapManager)gameObject.GetComponent("MapManager");
    }
    void Start()
    {
        // Destroys the previous click sound object before making a new one, so reloading this
        // scene does not accumulate them.
        Destroy(StaticSound.click);
        StaticSound.click = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Sounds/Click"));
		gameState = GAME_STATE.STARTING;
        game = transform.root.gameObject;
        carManager.initCar();
        soundController = (SoundController)game.GetComponent("SoundController");
        effectManager = new EffectManager();
        
        initialCameraPos = Camera.main.transform.position;
        isCountDown = true;
    }

    void FixedUpdate()
    {
        effectManager.Update();
    }
    void Update()
    {
        switch (gameState)
        {
            case GAME_STATE.STARTING:
                // Plays the countdown sound once per STARTING phase; recreateAll sets the flag
                // back to true.
                if (isCountDown)
                {
                    soundController.playCountDown();
                    isCountDown = false;
                }
                startTime += Time.deltaTime;
                if (startTime >= 3f)
                {
                    //Invoke CarController
                    carManager.start();

                    //Change game's state to running and reset start time
                    gameState = GAME_STATE.RUNNING;
                    soundController.startMusic();
                    // Zeroed so the next countdown after recreateAll starts from 0.
                    startTime = 0;
                }
                break;
            case GAME_STATE.RUNNING:
                // Uses scaled deltaTime, so time spent paused at timeScale 0 is not counted.
                stateTime += Time.deltaTime;
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    pause();
                }
                break;
            case GAME_STATE.PAUSE:
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    resume();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Keeps score, coin and life; restart clears those after calling this.
    /// </summary>
    public void recreateAll()
    {
        effectManager.explosion.SetActive(false);
        effectManager.spark.SetActive(false);
        effectManager.snowFall.SetActive(false);
        meter = 0;
        itemManager.needGenerateItem(false);
        
        carManager.destroyAllCar();
        mapManager.recreate();
        Camera.main.transform.position = initialCameraPos;
        itemManager.needGenerateItem(true);
        //Game's info
        gameState = GAME_STATE.STARTING;
        // Needed because pausing leaves timeScale at 0, under which startTime would never reach 3.
        Time.timeScale = 1f;
        soundController.stopBackgroundMusic();
        isCountDown = true;

    }

    public void restart()
    {
        recreateAll();
        carManager.initLife();
        score = 0;
        scoreAdd = 0;
        meter = 0;
        meterAdd = 0;
        stateTime = 0;
        coin = 0;

    }

    public void pause()
    {
        gameState = GAME_STATE.PAUSE;
        soundController.stopAllSoundEffect();
        Time.timeScale = 0;

    }

    /// <summary>
    /// Does not restart sound effects; PauseListener calls replayMoveSound itself after this.
    /// </summary>
    public void resume()
    {
        gameState = GAME_STATE.RUNNING;
        Time.timeScale = 1f;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Pauses only from RUNNING and ignores pauseStatus, so returning to the app leaves the
        // game paused.
        if(gameState == GAME_STATE.RUNNING)
        {
            gameState = GAME_STATE.PAUSE;
            soundController.stopAllSoundEffect();
            Time.timeScale = 0;

        }
    }

}
