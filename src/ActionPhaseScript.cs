/*
 * Runs a car showroom screen. Awake and Start load sounds, textures and the first car model, OnGUI
 * draws the immediate-mode interface, and Update reads keys and touches, animates values and
 * switches scenes. The shared field index selects one of six parallel slots in carID, carName and
 * cars, and drawing, pricing, unlock and colour steps all read it, while chooseCar is the only
 * method that moves it. Touch input works in two steps: when a touch begins, the code records
 * buttonID and shows a highlighted texture, and when the touch ends, it performs the action and
 * resets buttonID. Coin balance and unlock flags live in a shared UserProfile that the buying code
 * changes and saves.
 */
using UnityEngine;

public class ActionPhaseScript : MonoBehaviour {
	
	private Texture btnMission;
	private Texture coinsAbout;
	private Texture btnPlay;
	private Texture rotale1;
	private Texture rotale2;
	private Texture rotale3;
	private Texture cup;
	
	private Texture arrow;
	
	private Texture carNameBG;
	
	/// <summary>
	/// Alpha for the pulsing police light overlay in OnGUI; Update moves it by colorStep each
	/// frame.
	/// </summary>
	private float color;
	/// <summary>
	/// Starts small, so the first rise is slow; after the first bounce Update sets it to plus or
	/// minus 0.05, so the value swings between about 0 and 1 in roughly twenty frames each way.
	/// </summary>
	private float colorStep = 0.01f;
	
	private Texture addLightPolice;
	private Texture lightPolice;
	private Texture carStats;
	private Texture addLightPoliceEffect;
	
	private Texture colorCar;
	
	private Texture lockImg;
	private Texture buyImg;
	
	private Texture fillBackground;
	
	private Vector3 currentScale;
	
	
	
	/// <summary>
	/// Degrees for the spinning rings; it grows by one on each OnGUI call rather than each frame,
	/// since OnGUI can run several times per frame.
	/// </summary>
	private int rotationAngle;
	/// <summary>
	/// Target pressed when a touch began: 1 mission, 2 play, 3 cup, 5 buy; set to -1 after a touch
	/// ends, and Update acts on it at touch end.
	/// </summary>
	private int buttonID;
	/// <summary>
	/// Current slot, 0 to 5, into carID, carName and cars.
	/// </summary>
	private int index = 0;
	
	/// <summary>
	/// Colour variant, starting at 1 and appended to resource paths in changeColorCar; it cycles 1
	/// to 2 for most models and 1 to 3 for one.
	/// </summary>
	private int colorCarIndex = 1;
	
	/// <summary>
	/// Seconds since the last car switch, used as the Lerp weight in changeStats.
	/// </summary>
	private float changeStatsEffect;
	
	/// <summary>
	/// Visible widths in pixels of the four stat bars; OnGUI clips the full bar texture to these
	/// widths.
	/// </summary>
	private float statsACC;
	private float statsSPD;
	private float statsBRK;
	private float statsHAN;
	
	/// <summary>
	/// Starts true so the bars move from full width to the first car's values right after Start.
	/// </summary>
	private bool flagChangeStats = true;
	
	private bool flagPoliceLight = false;
	
	/// <summary>
	/// Parallel arrays by slot: carID[i] identifies the car, carName[i] is its prefab path, and
	/// cars[i] caches the created model or stays null until first shown.
	/// </summary>
	BaseCar.CAR_NAME[] carID = new BaseCar.CAR_NAME[6];
	GameObject[] cars = new GameObject[6];
	
	private string[] carName = new string[6];
	
	private GameObject soundTrack;
	private GameObject changeStatsSound;
	private GameObject buySound;
	private GameObject clickSound;
	/// <summary>
	/// Static, so every instance of this component shares it; Awake replaces it with a new
	/// UserProfile.
	/// </summary>
	private static UserProfile userProfile;
	
	/// <summary>
	/// While true, OnGUI draws the not-enough-coins window; failed purchases set it and its CLOSE
	/// button clears it.
	/// </summary>
	private bool displayAlert = false;
	
	private Settings setting;
	public Font customFont;
	/// <summary>
	/// Position of the alert window, reassigned from GUI.Window's return value each time it is
	/// drawn.
	/// </summary>
	Rect confirmRect;
	private string labelText = string.Empty;
	private string priceLabel=string.Empty;
	
	
	void Awake() 
	{
		// Clears the static wheel flag on entering this screen; the play paths set it back to true
		// just before loading the next scene.
		RotationWheel.isRotaleWheel = false;
		setting = new Settings();
		
		// The garage music object survives scene loads, so a new copy is made only when none
		// exists; otherwise soundTrack stays null and the null checks below skip it.
		if(GameObject.Find("BackgroundMusic_Garage(Clone)") == null)
		{
			soundTrack = (GameObject)Instantiate(Resources.Load(BaseSoundController.getBackgroundMusicPrefab(BaseSoundController.BACKGROUND_MUSIC.GARAGE)));
		}
		
		// These three sound objects belong to this scene and get their volume from Settings below.
		changeStatsSound = (GameObject)Instantiate(Resources.Load("Prefabs/Sounds/Bar_Loading"));
		buySound = (GameObject)Instantiate(Resources.Load("Prefabs/Sounds/Buy_Item"));
		clickSound = (GameObject)Instantiate(Resources.Load("Prefabs/Sounds/Click"));
		
		
		confirmRect = new Rect(110,500, 500, 200);
	
		// setting sound
		if(setting.IsSoundOn)
		{
			if(soundTrack != null)
			{
				soundTrack.audio.volume = 1f;
			}
			changeStatsSound.audio.volume = 1f;
			buySound.audio.volume = 1f;
			clickSound.audio.volume = 1f;
		}
		else
		{
			if(soundTrack != null)
			{
				soundTrack.audio.volume = 0f;
			}
			changeStatsSound.audio.volume = 0f;
			buySound.audio.volume = 0f;
			clickSound.audio.volume = 0f;
		}
		
		
		carID[0] = BaseCar.CAR_NAME.FERRARI_F431;
		carID[1] = BaseCar.CAR_NAME.CAR_NEW;
		carID[2] = BaseCar.CAR_NAME.FERRARI_PININFARINA_ROSSO;
		carID[3] = BaseCar.CAR_NAME.BUGATTI_VEYRON;
		carID[4] = BaseCar.CAR_NAME.CORVETTE_XV2;
		carID[5] = BaseCar.CAR_NAME.HUMMER;
		
		// Resolves each car ID to its prefab path once, so chooseCar can load models later by
		// slot.
		for(int i=0; i < carID.Length; i++)
		{
			carName[i] = BaseCar.getCarPrefab(carID[i]);
		}
		
		// Only a newly created music object is marked to survive scene changes; leaving by Escape
		// or play destroys it by name.
		if(soundTrack != null)
			DontDestroyOnLoad(soundTrack);
		userProfile = new UserProfile();
	}
	
	// Use this for initialization
	void Start () {
		// When the music object carried over from another scene exists but is stopped, it is
		// played again.
		if(GameObject.Find("BackgroundMusic_Garage(Clone)")!=null && !GameObject.Find("BackgroundMusic_Garage(Clone)").audio.isPlaying)
			GameObject.Find("BackgroundMusic_Garage(Clone)").audio.Play();
		
		btnMission = Resources.Load("Furious Racing/Menu/Showroom/Mission") as Texture;
		coinsAbout = Resources.Load("Furious Racing/Menu/Showroom/Coins Abouts") as Texture;
		btnPlay = Resources.Load("Furious Racing/Menu/Showroom/Play") as Texture;
		rotale1 = Resources.Load("Furious Racing/Menu/Showroom/Rotate Cup 1") as Texture;
		rotale2 = Resources.Load("Furious Racing/Menu/Showroom/Rotate Cup 2") as Texture;
		rotale3 = Resources.Load("Furious Racing/Menu/Showroom/Rotate Cup 3") as Texture;
		cup = Resources.Load("Furious Racing/Menu/Showroom/Cup") as Texture;
		
		arrow = Resources.Load("Furious Racing/Menu/Showroom/ChooseCar") as Texture;
		
		carNameBG = Resources.Load("Furious Racing/Menu/Showroom/Effect move name Car") as Texture;
		
		addLightPolice = Resources.Load("Furious Racing/Menu/Showroom/Add light police") as Texture;
		addLightPoliceEffect = Resources.Load("Furious Racing/Menu/Showroom/Add light police Effect") as Texture;
		
		lightPolice = Resources.Load("Furious Racing/Menu/Showroom/LightPolice") as Texture;
		carStats = Resources.Load("Furious Racing/Menu/Showroom/CarStats") as Texture;
		
		lockImg = Resources.Load("Furious Racing/Menu/Showroom/Lock") as Texture;
		buyImg = Resources.Load("Furious Racing/Menu/Showroom/Buy") as Texture;
		
		fillBackground = Resources.Load("color") as Texture;
		
		// All four bars begin at the texture's full width; the first changeStats run shrinks them
		// toward the slot 0 targets, e.g. a 300-pixel bar falls to 100.
		statsACC = carStats.width;
		statsBRK = carStats.width;
		statsHAN = carStats.width;
		statsSPD = carStats.width;
		
		// Only slot 0 is created up front; chooseCar creates other slots on first visit with the
		// same setup.
		cars[0] = Instantiate(Resources.Load(carName[0])) as GameObject;
		
		// Scales the prefab 4.3 times on each axis for display.
		currentScale = cars[0].transform.localScale;
		currentScale.x *= 4.3f;
		currentScale.y *= 4.3f;
		currentScale.z *= 4.3f;
		cars[0].transform.localScale = currentScale;
		
		cars[0].AddComponent("Rotale");
		
		// Gravity is turned off so the model stays at the position set next instead of falling.
		cars[0].rigidbody.useGravity = false;
		
		cars[0].transform.position = new Vector3(-0.006f, -0.145f, 0.000F);
		colorCar = Resources.Load("Furious Racing/Mau xe/F4311") as Texture;
		
		// Publishes the shown car's main texture through GameData so the chosen paint reaches
		// later scenes; changeColorCar updates it on each colour change.
		GameData.carTexture = cars[index].renderer.material.GetTexture("_MainTex");
	}
	
	void OnGUI()
	{
		// Drawn first; its content comes from AlertWindowFunction.
		if(displayAlert)
			confirmRect = GUI.Window(0, confirmRect,AlertWindowFunction, "");
		// Draw button mission
		GUI.DrawTexture(new Rect(5, 243, btnMission.width - 30, btnMission.height), btnMission);
		
		// Draw coin and about
		GUI.DrawTexture(new Rect(355, 239, coinsAbout.width -10, coinsAbout.height), coinsAbout);
		
		// Draw play button
		GUI.DrawTexture(new Rect(705 - btnPlay.width, 335, btnPlay.width, btnPlay.height), btnPlay);
		
		// Draw rotale cup
		rotationAngle++;
		// Each rotation is applied to GUI.matrix and restored right after, so only the textures
		// between save and restore turn; without the restore every later control would be rotated
		// too.
		Matrix4x4 matrixBackup;
		
		matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot(rotationAngle, new Vector2(360f, 283.5f));
		GUI.DrawTexture(new Rect(360f - rotale1.width / 2f, 195, rotale1.width, rotale1.height), rotale1);
		GUI.DrawTexture(new Rect(360f - rotale1.width / 2f, 195, rotale3.width, rotale3.height), rotale3);
		GUI.matrix = matrixBackup;
		
		matrixBackup = GUI.matrix;
		// The middle ring turns the opposite way at the same rate around the same pivot, which is
		// also the cup's centre.
		GUIUtility.RotateAroundPivot(-rotationAngle, new Vector2(360f, 283.5f));
		GUI.DrawTexture(new Rect(360f - rotale1.width / 2f, 195, rotale2.width, rotale2.height), rotale2);
		GUI.matrix = matrixBackup;
		GUI.DrawTexture(new Rect(360f - cup.width / 2f, 283.5f - cup.height / 2f, cup.width, cup.height), cup);
		
		// Draw Arrow buttons
		GUI.DrawTexture(new Rect(630, 680, arrow.width, arrow.height), arrow);
		
		// For a locked car the padlock shows when coins are below 1000 per slot step, e.g. slot 3
		// with 2500 coins shows the padlock and with 3000 shows the buy button; owned cars show
		// neither.
		if(!checkCarUnlocked())
		{
			if(userProfile.Coin < (index * 1000) && index > 0)
			{
				 GUI.DrawTexture(new Rect(287, 700, lockImg.width, lockImg.height), lockImg);
			}
			else
			{
				GUI.DrawTexture(new Rect(287, 700, buyImg.width, buyImg.height), buyImg);
			}
		}
		
		matrixBackup = GUI.matrix;
		// The same arrow texture is rotated 180 degrees about a fixed pivot to serve as the left
		// arrow.
		GUIUtility.RotateAroundPivot(180, new Vector2(54.5f, 707.5f));
		GUI.DrawTexture(new Rect(19, 680f, arrow.width, arrow.height), arrow);
		GUI.matrix = matrixBackup;
		
		// End
		
		// Draw car name
		GUI.DrawTexture(new Rect(720 - carNameBG.width, 958, carNameBG.width, carNameBG.height), carNameBG);
		
		// Draw police light
		GUI.DrawTexture(new Rect(0, 910, addLightPolice.width, addLightPolice.height), addLightPolice);
		// The glow overlay shows only between the start and end of a touch on the police light
		// purchase area.
		if(flagPoliceLight)
			GUI.DrawTexture(new Rect(0, 910, addLightPoliceEffect.width, addLightPoliceEffect.height), addLightPoliceEffect);
		
		// Draw engine power
		GUI.BeginGroup(new Rect(485, 1053, statsACC, carStats.height));
			GUI.DrawTexture(new Rect(0, 0, carStats.width, carStats.height), carStats);
		GUI.EndGroup();
		
		// Speed
		GUI.BeginGroup(new Rect(485, 1105, statsSPD, carStats.height));
			GUI.DrawTexture(new Rect(0, 0, carStats.width, carStats.height), carStats);
		GUI.EndGroup();
		
		// Brake
		GUI.BeginGroup(new Rect(485, 1162, statsBRK, carStats.height));
			GUI.DrawTexture(new Rect(0, 0, carStats.width, carStats.height), carStats);
		GUI.EndGroup();
		
		// Handling
		GUI.BeginGroup(new Rect(485, 1217, statsHAN, carStats.height));
			GUI.DrawTexture(new Rect(0, 0, carStats.width, carStats.height), carStats);
		GUI.EndGroup();
		
		
		// Alpha follows the color field that Update swings between about 0 and 1, making the light
		// pulse; resetting to white keeps later draws opaque.
		GUI.color = new Color(1, 1, 1, color);
		GUI.DrawTexture(new Rect(20, 958, lightPolice.width, lightPolice.height), lightPolice);
		GUI.color = Color.white;
		
		// Draw select color
		GUI.DrawTexture(new Rect(49, 1097, 171, 145), colorCar);
		
		
		GUI.skin.font = customFont;
		GUI.skin.label.fontSize = 38;
		// Pads the coin count with leading zeros to seven digits, e.g. 42 gives "00000" + "42" =
		// "0000042"; from 1,000,000 up no padding is added.
		if(userProfile.Coin < 10)
		{
			labelText = "000000";
		}
		else if(userProfile.Coin < 100)
		{
			labelText = "00000";
		}
		else if(userProfile.Coin < 1000)
		{
			labelText = "0000";
		}
		else if(userProfile.Coin < 10000)
		{
			labelText = "000";
		}
		else if(userProfile.Coin < 100000)
		{
			labelText = "00";
		}
		else if(userProfile.Coin < 1000000)
		{
			labelText = "0";
		}
		else
		{
			labelText = string.Empty;
		}
		GUI.Label(new Rect(510, 248, 220, 100), labelText + userProfile.Coin);
		GUI.skin.label.fontSize = 24;
		// Same padding for the whistle count to three digits, e.g. 7 becomes "007".
		if(userProfile.NumberWhistle < 10)
		{
			labelText = "00";
		}
		else if(userProfile.NumberWhistle < 100)
		{
			labelText = "0";
		}
		else
		{
			labelText = string.Empty;
		}
		GUI.Label(new Rect(90, 919, 100, 100), labelText + userProfile.NumberWhistle);
		
		// Display name for each slot, in the same order as carID.
		switch(index)
		{
		case 0:
			labelText = "FERRARI F430";
			break;
		case 1:
			labelText = "CORVETTE XV1";
			break;
		case 2:
			labelText = "FERRARI.P.ROSSO";
			break;
		case 3:
			labelText = "BUGATTI VEYRON";
			break;
		case 4:
			labelText = "CORVETTE XV2";
			break;
		case 5:
			labelText = "HUMMER";
			break;
		default:
			labelText = string.Empty;
			break;
		}
		
		GUI.Label(new Rect(310, 970, 400, 100), labelText);
		
		
		// The price label is empty for slot 0 and for owned cars, so nothing shows then.
		GUI.color = Color.yellow;
		GUI.skin.label.fontSize = 40;
		
		GUI.Label ( new Rect( 380, 920, 400, 100 ), priceLabel );
		
		GUI.skin.label.fontSize = 20;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Bounces color: once it passes 1 the step becomes -0.05, and once it reaches 0 or below
		// it becomes +0.05.
		color += colorStep;
		if( color <= 0)
			colorStep = 0.05f;
		else if( color > 1)	
			colorStep = -0.05f;
				
		// Keyboard shortcuts mirror the touch buttons; the else-if chain handles at most one per
		// frame.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Leaving destroys the carried-over music so the menu does not keep the garage track.
			Destroy(GameObject.Find("BackgroundMusic_Garage(Clone)"));
			AutoFade.LoadLevel("MainMenuScene", 0.5f, 0.5f, Color.black);
			GameObject.Find("Admob").GetComponent<AdmobControl>().hideBaner();
		}
		else if(Input.GetKeyUp(KeyCode.C))
			chooseCar(1);
		else if(Input.GetKeyUp(KeyCode.Space))
		{
			// A race starts only for an owned car, and the selection is stored in GameData before
			// the loading scene.
			if(checkCarUnlocked())
			{
				GameData.selectedCar = carID[index];
				RotationWheel.isRotaleWheel = true;
				Destroy(GameObject.Find("BackgroundMusic_Garage(Clone)"));
				Application.LoadLevel("LoadingScene");
				GameObject.Find("Admob").GetComponent<AdmobControl>().hideBaner();
			}
		}
		else if(Input.GetKeyUp(KeyCode.A))
		{
			AutoFade.LoadLevel("AcchievementScene", 0.5f, 0.5f, Color.black);
			GameObject.Find("Admob").GetComponent<AdmobControl>().hideBaner();
		}
		else if(Input.GetKeyUp(KeyCode.H))
		{
			
				// Colour variants cycle 1, 2, 3 for the model whose name matches this check and 1,
				// 2 for others, e.g. at 2 on a two-colour model the next press returns to 1.
				if(cars[index].name.Contains("Veyron"))
				{
					colorCarIndex++;
					if(colorCarIndex >= 4)
						colorCarIndex = 1;
				}
				else
				{
					colorCarIndex++;
					if(colorCarIndex >= 3)
						colorCarIndex = 1;
				}
				changeColorCar();
		}
		else if(Input.GetKeyUp(KeyCode.M))
		{
			GameObject.Find("Admob").GetComponent<AdmobControl>().hideBaner();
			AutoFade.LoadLevel("MissionScene", 0.5f, 0.5f, Color.black);
		}
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// Touch positions start at the bottom-left of the screen while GUI rects start at
				// the top-left, so y is flipped before testing against OnGUI's layout.
				Vector2 touchPosOnGUI = Input.GetTouch(0).position;
				touchPosOnGUI.y = Screen.height - touchPosOnGUI.y;
				
				// Targets are tested in order and the first match wins; a touch start only swaps
				// in a highlighted texture, plays the click and records buttonID, and the action
				// waits for the touch end.
				if(touchPosOnGUI.x >= 0 && touchPosOnGUI.x <= btnMission.width && touchPosOnGUI.y >= 243 && touchPosOnGUI.y <= 243 + btnMission.height)
				{
					btnMission = Resources.Load("Furious Racing/Menu/Showroom/Mission Effect") as Texture;
					buttonID = 1;
					
					clickSound.audio.Stop();
					clickSound.audio.Play();
				}
				else if(touchPosOnGUI.x >= 705 - btnPlay.width && 
						touchPosOnGUI.x <= 705 - btnPlay.width + btnPlay.width && 
						touchPosOnGUI.y >= 335 && 
						touchPosOnGUI.y <= 335 + btnPlay.height)
				{
				
					btnPlay = Resources.Load("Furious Racing/Menu/Showroom/Play Effect") as Texture;
					
					buttonID = 2;
					// A locked car still records buttonID 2, but the touch-end step checks
					// ownership again before loading.
					if(checkCarUnlocked())
					{
						GameData.selectedCar = carID[index];
						Destroy(GameObject.Find("BackgroundMusic_Garage(Clone)"));
						
						clickSound.audio.Stop();
						clickSound.audio.Play();
					}
				}
				else if(touchPosOnGUI.x >= 307 && 
						touchPosOnGUI.x <= 307 + cup.width && 
						touchPosOnGUI.y >= 222.5f && 
						touchPosOnGUI.y <= 222.5f + cup.height)
				{
					cup = Resources.Load("Furious Racing/Menu/Showroom/Cup Effect") as Texture;
					buttonID = 3;
					
					clickSound.audio.Stop();
					clickSound.audio.Play();
				}
				else if(touchPosOnGUI.x >= 0 && touchPosOnGUI.x <= 110 && 
						touchPosOnGUI.y >= 655 && touchPosOnGUI.y <= 655 + 102)
				{
					chooseCar(-1);
				}
				else if(touchPosOnGUI.x >= 610 && 
						touchPosOnGUI.x <= 610 + 110 && 
						touchPosOnGUI.y >= 655 && 
						touchPosOnGUI.y <= 655 + 102)
				{
					chooseCar(1);
				}
				else if(touchPosOnGUI.x >= 150 && touchPosOnGUI.x <= 150 + 85 && 
						touchPosOnGUI.y >= 920 && touchPosOnGUI.y <= 920 + 45)
				{
					// sound
					flagPoliceLight = true;
					buySound.audio.Stop();
					buySound.audio.Play();
					
					if(userProfile.Coin >= 500)
					{
						userProfile.NumberWhistle ++;
						userProfile.Coin -= 500;
						userProfile.saveAll();
					}
					else
					{
						displayAlert = true;
					}
				}
				else if(touchPosOnGUI.x >= 49 && 
						touchPosOnGUI.x <= 49 + 171 && 
						touchPosOnGUI.y >= 1097 && 
						touchPosOnGUI.y <= 1097+145)
				{
					
					
				
					// Same colour cycling as the H key.
					if(cars[index].name.Contains("Veyron"))
					{
						colorCarIndex ++;
						if(colorCarIndex >= 4)
							colorCarIndex = 1;
					}
					else
					{
						colorCarIndex ++;
						if(colorCarIndex >= 3)
							colorCarIndex = 1;
					}
					changeColorCar();
				}
				else if( !checkCarUnlocked())
				{
					buyImg = Resources.Load("Furious Racing/Menu/Showroom/Buy Effect") as Texture;
					if(touchPosOnGUI.x >= 287 && 
					touchPosOnGUI.x <= 287 + 146 && 
					touchPosOnGUI.y >= 700 && 
					touchPosOnGUI.y <= 700 + 87)
					{
						buttonID = 5;
					}
				}
			}
		}
		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Runs the action recorded at touch start and restores the normal texture, then
				// resets buttonID and the glow so the next touch starts clean.
				switch(buttonID)
				{
				case 1:
					btnMission = Resources.Load("Furious Racing/Menu/Showroom/Mission") as Texture;
						AutoFade.LoadLevel("MissionScene", 0.5f, 0.5f, Color.black);
					GameObject.Find("Admob").GetComponent<AdmobControl>().hideBaner();
					break;
				case 2:
					btnPlay = Resources.Load("Furious Racing/Menu/Showroom/Play") as Texture;
					if(checkCarUnlocked())
					{
						RotationWheel.isRotaleWheel = true;
						Application.LoadLevel("LoadingScene");
						GameObject.Find("Admob").GetComponent<AdmobControl>().hideBaner();
					}
					break;
				case 3:
					cup = Resources.Load("Furious Racing/Menu/Showroom/Cup") as Texture;
					AutoFade.LoadLevel("AcchievementScene", 0.5f, 0.5f, Color.black);
					GameObject.Find("Admob").GetComponent<AdmobControl>().hideBaner();
					break;
				case 4:
					break;
					
				case 5:
					buyImg = Resources.Load("Furious Racing/Menu/Showroom/Buy") as Texture;
					buyCar();
					break;
				default:
					break;
				}
				buttonID = -1;
				flagPoliceLight = false;
			}
		}
		
		// Keeps animating the bars each frame until changeStats clears the flag.
		if(flagChangeStats)
			changeStats();
	}
	
	/// <summary>
	/// Moves index by nextBack with wrap-around, hides the previous model, shows the new one
	/// (creating it on first visit), and resets the colour, stat bar and price state for it.
	/// </summary>
	void chooseCar(int nextBack)
	{
		colorCarIndex = 1;
		
		changeStatsSound.audio.Play();
		
		cars[index].SetActive(false);
		index+=nextBack;
		// Wraps both ways: 0 - 1 = -1 becomes 5, and 5 + 1 = 6 becomes 0 through the modulo.
		if(index < 0)
			index = 5;
		index %= 6;
		// Each slot's model is created once, kept in cars, and hidden with SetActive(false) while
		// another slot is shown.
		if(cars[index] == null)
		{
			cars[index] = Instantiate(Resources.Load(carName[index])) as GameObject;
		
			currentScale = cars[index].transform.localScale;
			currentScale.x *= 4.3f;
			currentScale.y *= 4.3f;
			currentScale.z *= 4.3f;
			cars[index].transform.localScale = currentScale;
			
			cars[index].AddComponent("Rotale");
			
			cars[index].rigidbody.useGravity = false;
			
			// Three models matched by name get their own vertical offset; all others use the slot
			// 0 position.
			if(cars[index].name.Contains("Rosso"))
				cars[index].transform.position = new Vector3(0f, -0.17f, 0f);
			else if(cars[index].name.Contains("Bugatti_Veyron"))
				cars[index].transform.position = new Vector3(-0.006f, -0.165f, 0.000F);
			else if(cars[index].name.Contains("Hummer"))
				cars[index].transform.position = new Vector3(-0.006f, -0.24f, 0.000F);
			else
				cars[index].transform.position = new Vector3(-0.006f, -0.145f, 0.000F);
		}
		
		cars[index].SetActive(true);
		
		
		// Resetting the elapsed time and flag restarts the bar animation from the current widths
		// toward the new car's targets.
		changeStatsEffect = 0;
		flagChangeStats = true;
		// colorCarIndex was reset to 1 above, so the new car shows its first colour.
		changeColorCar();
		
		switch(index)
		{
		// priceLabel holds the price of a car not yet owned; it is empty for the first car and
		// for owned cars.
		case 1:
			if(userProfile.IsCarNewUnlocked)
			{
				priceLabel = string.Empty;
			}
			else
			{
				priceLabel = "   1000 GOLD";
			}
			break;
		case 2:
			if(userProfile.IsRossoUnlocked)
			{
				priceLabel = string.Empty;
			}
			else
			{
				priceLabel = "   2000 GOLD";
			}
			break;
		case 3:
			if(userProfile.IsVeyronUnlocked)
			{
				priceLabel = string.Empty;
			}
			else
			{
				priceLabel = "   3000 GOLD";
			}
			break;
		case 4:
			if(userProfile.IsCorvetteUnlocked)
			{
				priceLabel = string.Empty;
			}
			else
			{
				priceLabel = "   4000 GOLD";
			}
			break;
		case 5:
			if(userProfile.IsHummerUnlocked)
			{
				priceLabel = string.Empty;
			}
			else
			{
				priceLabel = "   5000 GOLD";
			}
			break;
		default:
			priceLabel = string.Empty;
			break;
		}
	}
	/// <summary>
	/// Moves each stat bar toward a per-car target width, using elapsed seconds as the Lerp weight.
	/// </summary>
	void changeStats()
	{
		float fullStats = carStats.width;
		// The weight grows each frame and Lerp clamps it at 1, so the bars ease toward the targets
		// and land on them once a second has passed, when the flag and the loading sound stop.
		changeStatsEffect += Time.deltaTime;
		if (changeStatsEffect >= 1)
		{
			flagChangeStats = false;
			changeStatsSound.audio.Stop();
		}
		
		// Targets are a third, two thirds (width / 1.5) or the full texture width, e.g. with a
		// 300-pixel texture 100, 200 or 300.
		switch(carID[index])
		{
		case BaseCar.CAR_NAME.FERRARI_F431 : 
			statsACC = Mathf.Lerp( statsACC, fullStats / 3, changeStatsEffect);
			statsBRK = Mathf.Lerp( statsBRK, fullStats / 3, changeStatsEffect);
			statsHAN = Mathf.Lerp( statsHAN, fullStats / 3, changeStatsEffect);
			statsSPD = Mathf.Lerp( statsSPD, fullStats / 3, changeStatsEffect);
			break;
		case BaseCar.CAR_NAME.CAR_NEW :
			statsACC = Mathf.Lerp( statsACC, fullStats / 1.5f, changeStatsEffect);
			statsBRK = Mathf.Lerp( statsBRK, fullStats / 3, changeStatsEffect);
			statsHAN = Mathf.Lerp( statsHAN, fullStats / 3, changeStatsEffect);
			statsSPD = Mathf.Lerp( statsSPD, fullStats / 3, changeStatsEffect);
			break;
		case BaseCar.CAR_NAME.FERRARI_PININFARINA_ROSSO :
			statsACC = Mathf.Lerp( statsACC, fullStats / 1.5f, changeStatsEffect);
			statsBRK = Mathf.Lerp( statsBRK, fullStats / 1.5f, changeStatsEffect);
			statsHAN = Mathf.Lerp( statsHAN, fullStats / 3, changeStatsEffect);
			statsSPD = Mathf.Lerp( statsSPD, fullStats / 1.5f, changeStatsEffect);
			break;
		case BaseCar.CAR_NAME.BUGATTI_VEYRON :
			statsACC = Mathf.Lerp( statsACC, fullStats, changeStatsEffect);
			statsBRK = Mathf.Lerp( statsBRK, fullStats / 1.5f, changeStatsEffect);
			statsHAN = Mathf.Lerp( statsHAN, fullStats / 1.5f, changeStatsEffect);
			statsSPD = Mathf.Lerp( statsSPD, fullStats / 1.5f, changeStatsEffect);
			break;
		case BaseCar.CAR_NAME.CORVETTE_XV2 :
			statsACC = Mathf.Lerp( statsACC, fullStats / 1.5f, changeStatsEffect);
			statsBRK = Mathf.Lerp( statsBRK, fullStats, changeStatsEffect);
			statsHAN = Mathf.Lerp( statsHAN, fullStats / 3, changeStatsEffect);
			statsSPD = Mathf.Lerp( statsSPD, fullStats, changeStatsEffect);
			break;
		case BaseCar.CAR_NAME.HUMMER :
			statsACC = Mathf.Lerp( statsACC, fullStats, changeStatsEffect);
			statsBRK = Mathf.Lerp( statsBRK, fullStats / 1.5f, changeStatsEffect);
			statsHAN = Mathf.Lerp( statsHAN, fullStats, changeStatsEffect);
			statsSPD = Mathf.Lerp( statsSPD, fullStats, changeStatsEffect);
			break;
		default :
			flagChangeStats = false;
			break;
		}
	}
	
	/// <summary>
	/// Loads the swatch and body textures for the current slot and colorCarIndex, choosing resource
	/// folders by a substring of the model's name; the index is appended to each path, so it must
	/// lie in the range that model has textures for.
	/// </summary>
	void changeColorCar()
	{
		if(cars[index].name.Contains("F431"))
		{
			colorCar = Resources.Load("Furious Racing/Mau xe/F431" + colorCarIndex) as Texture;
			cars[index].renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/F431/vo xe" + colorCarIndex) as Texture);
		}
		else if(cars[index].name.Contains("Veyron"))
		{
			colorCar = Resources.Load("Furious Racing/Mau xe/Veyron" + colorCarIndex) as Texture;
			cars[index].renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/Bugatti Veyron/vo xe" + colorCarIndex) as Texture);
			// This model also has two child renderers that take the same body texture.
			cars[index].transform.FindChild("guong").renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/Bugatti Veyron/vo xe" + colorCarIndex) as Texture);
			cars[index].transform.FindChild("guong001").renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/Bugatti Veyron/vo xe" + colorCarIndex) as Texture);
		}
		else if(cars[index].name.Contains("Car_new"))
		{
			colorCar = Resources.Load("Furious Racing/Mau xe/Car New" + colorCarIndex) as Texture;
			cars[index].renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/Xe cui/vo xe" + colorCarIndex) as Texture);
		}
		else if(cars[index].name.Contains("Corvette"))
		{
			colorCar = Resources.Load("Furious Racing/Mau xe/Corvette" + colorCarIndex) as Texture;
			cars[index].renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/Corvette XV2/vo xe" + colorCarIndex) as Texture);
		}
		else if(cars[index].name.Contains("Hummer"))
		{
			colorCar = Resources.Load("Furious Racing/Mau xe/Hummer" + colorCarIndex) as Texture;
			// For this model the paint is on a child renderer rather than the root, which is why
			// GameData reads from the same child below.
			cars[index].transform.FindChild("Plane002").renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/Humer/vo xe" + colorCarIndex) as Texture);
		}
		else if(cars[index].name.Contains("Rosso"))
		{
			colorCar = Resources.Load("Furious Racing/Mau xe/Rosso" + colorCarIndex) as Texture;
			cars[index].renderer.material.SetTexture("_MainTex", Resources.Load("Furious Racing/Oto/Ferrari Pininfarina Rosso/vo xe" + colorCarIndex) as Texture);
		}
		// The texture is read back from the renderer just painted so later scenes get the chosen
		// colour.
		if(cars[index].name.Contains("Hummer"))
		{
			GameData.carTexture = cars[index].transform.FindChild("Plane002").renderer.material.GetTexture("_MainTex");
		}
		else
		{
			GameData.carTexture = cars[index].renderer.material.GetTexture("_MainTex");
		}
	}
	
	
	/// <summary>
	/// Slot 0 is owned from the start; slots 1 to 5 read their flag from the profile, and any other
	/// index counts as locked.
	/// </summary>
	bool checkCarUnlocked()
	{
		bool isCarUnlocked = false;
		
		switch(index)
		{
		case 0 : 
			isCarUnlocked = true;
			break;
		case 1 :
			isCarUnlocked = userProfile.IsCarNewUnlocked;
			break;
		case 2 :
			isCarUnlocked = userProfile.IsRossoUnlocked;
			break;
		case 3 :
			isCarUnlocked = userProfile.IsVeyronUnlocked;
			break;
		case 4 :
			isCarUnlocked = userProfile.IsCorvetteUnlocked;
			break;
		case 5 : 
			isCarUnlocked = userProfile.IsHummerUnlocked;
			break;
		default :
			isCarUnlocked = false;
			break;
		}
		
		return isCarUnlocked;
	}
	
	/// <summary>
	/// The price is 1000 coins per index step, matching priceLabel and the lock test in OnGUI.
	/// With too few coins nothing is unlocked and the alert opens; the profile is saved in both
	/// cases.
	/// </summary>
	void buyCar()
	{
		// Index 0 passes with any balance but matches no case, so only the price label is cleared.
		if(userProfile.Coin >= 1000 * index)
		{
			switch(index)
			{
				case 1 :
					userProfile.Coin -= 1000;
					userProfile.IsCarNewUnlocked = true;
					break;
				case 2 :
					userProfile.Coin -= 2000;
					userProfile.IsRossoUnlocked = true;
					break;
				case 3 :
					userProfile.Coin -= 3000;
					userProfile.IsVeyronUnlocked = true;
					break;
				case 4 :
					userProfile.Coin -= 4000;
					userProfile.IsCorvetteUnlocked = true;
					break;
				case 5 : 
					userProfile.Coin -= 5000;
					userProfile.IsHummerUnlocked = true;
					break;
				default :
					break;
			}
			priceLabel = string.Empty;
		}
		else
		{
			displayAlert = true;
		}
		userProfile.saveAll();
	}
	
	/// <summary>
	/// Window callback for GUI.Window id 0; rects inside are relative to the window.
	/// </summary>
	void AlertWindowFunction(int id)
	{
		// Keeps the alert window focused so it stays in front while open.
		GUI.FocusWindow(0);
		
		GUI.DrawTexture(new Rect(4, 4, 493, 193), fillBackground);
		
		// Styles are built fresh on each call from the skin's label and button styles, so the font
		// sizes set here do not change the shared skin.
		GUIStyle centerAndBorderStyle = new GUIStyle("label");
		centerAndBorderStyle.alignment = TextAnchor.MiddleCenter;
		GUIStyle button = new GUIStyle("button");
		button.alignment = TextAnchor.MiddleCenter;
		button.fontSize = 20;
		
		centerAndBorderStyle.fontSize = 40;
		GUI.Label(new Rect( 0 , -20, 500, 100), "ALERT", centerAndBorderStyle);
		
		centerAndBorderStyle.fontSize = 30;
		GUI.Label(new Rect( 0 , 20, 500, 100), "COIN IS NOT ENOUGH", centerAndBorderStyle);
		// close button
		
		if (GUI.Button(new Rect(190, 120, 120, 60), "CLOSE", button))
		{
			// Clearing the flag stops OnGUI from drawing the window on its next pass.
			displayAlert = false;
		}
	}
}
