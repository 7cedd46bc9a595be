/*
 * Runs the main menu. Awake fixes the screen, creates the music, menu-toggle and click sound
 * objects, writes saved defaults on first launch and applies the sound setting, and Start loads
 * the textures and parks the side buttons off-screen. Each frame, Update advances the light sweep,
 * steps the side-button slide through toggleMenu and reads Escape, Space and the first touch,
 * while OnGUI redraws everything from the same fields. The methods share three kinds of state: the
 * display flags, the sign of moveSpeed (side panel opening or closing), and buttonID, which
 * carries a press from touch Began to touch Ended.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	/// <summary>
	/// Used only in Awake to set the 720 by 1280 screen; the fixed rects and touch regions in this
	/// class are written in those GUI pixels.
	/// </summary>
	private GameResolution gameScreen = new GameResolution ();
	private Texture mainBG;
	private Texture topBG;
	private Texture lightEffect;
	private Texture btnVol;
	private Texture btnInfo;
	private Texture btnShare;
	private Texture btnDownload;
	private Texture btnPlay;
	private Texture btnSetting;
	private Texture circle;
	private Texture fillBackground;
	/// <summary>
	/// Current x offsets of the light sweep and the four sliding side buttons; a button is hidden
	/// at minus its own width and fully shown at 0.
	/// </summary>
	private int moveLight;
	private int moveVol;
	private int moveInfo;
	private int moveShare;
	private int moveDownload;
	private int rotationAngle;
	/// <summary>
	/// Per-frame step for the side buttons: a negative value slides them out to the left and a
	/// positive one slides them in, and the touch handlers test its sign as the panel's open or
	/// closed state.
	/// </summary>
	private int moveSpeed;
	/// <summary>
	/// The button the current touch began on (1 volume, 2 info, 3 share, 4 download, 5 play), read
	/// and reset to -1 when the touch ends; the settings button and the overlay rows never set it.
	/// </summary>
	private int buttonID;
	private GameObject soundTrack;
	private GameObject toggleMenuSound;
	private GameObject clickSound;

	private UserProfile userProfile;

	Settings setting;
	private Texture settingBG;
	private Texture back;
	private Texture backEffect;
	private Texture sound;
	private Texture vibrate;
	public Font customFont;
	bool displayInfo;
	bool displaySetting;
	bool displayConfirmQuit;
	/// <summary>
	/// Rects of the info and quit-confirm windows; GUI.Window returns the rect on each call and it
	/// is stored back here.
	/// </summary>
	Rect guiRect;
	Rect confirmRect;

	void Awake ()
	{
		setting = new Settings ();
		
		gameScreen.fixScreen ();
		
		// Music, menu-toggle and click sounds are live instances, so the settings overlay can
		// later zero or restore each AudioSource volume.
		soundTrack = (GameObject)Instantiate (Resources.Load<GameObject> (BaseSoundController.getBackgroundMusicPrefab (BaseSoundController.BACKGROUND_MUSIC.MAIN_MENU)));

		toggleMenuSound = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefabs/Sounds/Menu_Appear"));
		clickSound = (GameObject)Instantiate (Resources.Load<GameObject> ("Prefabs/Sounds/Click"));

		
		
		guiRect = new Rect (110, 270, 500, 540);
		confirmRect = new Rect (110, 540, 500, 200);
		
		userProfile = new UserProfile ();

		// On first launch only, write default sound, achievement and user-profile values, then
		// clear the flag so this branch runs once.
		if (ProfileManager.isFirstTime ()) {
			//SOUND
			Settings setting = new Settings ();
			setting.saveDefaultValue ();
			//Achievement
			AchievementProfile achievement = new AchievementProfile ();
			achievement.saveDefaultValue ();
			//User Profile
			userProfile.saveDefaultValue ();
			//Turn Off
			ProfileManager.saveFirstTime (false);
		}

		// Music is started here only when sound is on; with sound off, all three volumes are
		// zeroed and the music is never played, which is why turning sound on later also calls
		// Play.
		if (setting.IsSoundOn) {
			soundTrack.audio.volume = 1f;
			soundTrack.audio.Play ();
		} else {
			soundTrack.audio.volume = 0f;
			toggleMenuSound.audio.volume = 0f;
			clickSound.audio.volume = 0f;
		}
	}

	void Start ()
	{
		mainBG = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Background");
		topBG = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Top Background");
		lightEffect = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Light Effect");
		btnVol = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Volume");
		btnInfo = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Info");
		btnShare = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Share");
		btnDownload = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Download");
		btnPlay = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Play");
		btnSetting = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Setting");
		circle = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Circle");
		fillBackground = Resources.Load<Texture> ("color");
		
		// Start state: the light sits just left of the screen, each side button is hidden one
		// width to the left, and a negative moveSpeed keeps them there until the settings button
		// flips it.
		moveLight = -40;
		moveVol = -btnVol.width;
		moveInfo = -btnInfo.width;
		moveShare = -btnShare.width;
		moveDownload = -btnDownload.width;
		moveSpeed = -12;
		
		settingBG = Resources.Load<Texture> ("Furious Racing/Menu/Option/Option");
		// Reload the saved flags before choosing the on/off icons so that the icons match the
		// stored settings.
		setting.load ();
		if (setting.IsSoundOn) {
			sound = Resources.Load<Texture> ("Furious Racing/Menu/Option/Sound_on_2");
		} else {
			sound = Resources.Load<Texture> ("Furious Racing/Menu/Option/Sound_off_2");
		}
		
		if (setting.IsVibrateOn) {
			vibrate = Resources.Load<Texture> ("Furious Racing/Menu/Option/vibrate_on");
		} else {
			vibrate = Resources.Load<Texture> ("Furious Racing/Menu/Option/vibrate_off");
		}
		back = Resources.Load<Texture> ("Furious Racing/Menu/Option/back1_2");
	}
	
	void OnGUI ()
	{

		// Later draws cover earlier ones, so the top background is layered over the light sweep
		// drawn just before it.
		GUI.DrawTexture (new Rect (0, 0, mainBG.width, mainBG.height), mainBG);
		GUI.DrawTexture (new Rect (moveLight, 94, lightEffect.width, lightEffect.height), lightEffect);
		GUI.DrawTexture (new Rect (0, 94, topBG.width, topBG.height), topBG);
		GUI.DrawTexture (new Rect (moveInfo, 774, btnInfo.width, btnInfo.height), btnInfo);
		GUI.DrawTexture (new Rect (moveShare, 854, btnShare.width, btnShare.height), btnShare);
		GUI.DrawTexture (new Rect (moveVol, 934, btnVol.width, btnVol.height), btnVol);
		GUI.DrawTexture (new Rect (moveDownload, 1014, btnDownload.width, btnDownload.height), btnDownload);
		GUI.DrawTexture (new Rect (240, 1170, btnPlay.width, btnPlay.height), btnPlay);
		GUI.DrawTexture (new Rect (0, 1090, btnSetting.width, btnSetting.height), btnSetting);
		
		// OnGUI runs once per GUI event, not once per frame, so the circle's angle grows by at
		// least one degree per rendered frame.
		rotationAngle++;

			
		// Rotate about the circle's centre (its top-left plus half its size), then restore the
		// saved matrix so nothing drawn afterwards is rotated.
		Matrix4x4 oldGUI = GUI.matrix;
		GUIUtility.RotateAroundPivot (rotationAngle, new Vector2 (25.4f + circle.width / 2f, 1081f + circle.height / 2f));
		GUI.DrawTexture (new Rect (25.4f, 1081f, circle.width, circle.height), circle);
		GUI.matrix = oldGUI;
		
		// Set after the base layer is drawn; the labels and buttons of the two windows drawn below
		// use this font.
		GUI.skin.font = customFont;
		
		if (displaySetting) {
			// The overlay images are centred on the 720-wide layout with integer division; a
			// 414-wide image, for example, lands at x 153, the left edge of the 153 to 567 band
			// that Update tests for these rows.
			GUI.DrawTexture (new Rect ((720 - settingBG.width) / 2, 270, settingBG.width, settingBG.height), settingBG);
			GUI.DrawTexture (new Rect ((720 - sound.width) / 2, 500, sound.width, sound.height), sound);
			GUI.DrawTexture (new Rect ((720 - vibrate.width) / 2, 600, vibrate.width, vibrate.height), vibrate);
			GUI.DrawTexture (new Rect ((720 - back.width) / 2, 700, back.width, back.height), back);
		}
		
		if (displayInfo) {
			// Window IDs 0 and 1 match the GUI.FocusWindow calls inside each window function.
			guiRect = GUI.Window (0, guiRect, WindowFunction, "");	
						
		}

		if (displayConfirmQuit) {
			
			confirmRect = GUI.Window (1, confirmRect, ConfirmWindowFunction, "");
		}

	}
	
	void Update ()
	{
		// The light moves 6 px per frame from -40 until it reaches 550, then jumps back; from -40
		// that takes 99 steps, ending at 554, per pass.
		if (moveLight < 550) {
			
			moveLight += 6;
		} else {
			moveLight = -40;
		}
		toggleMenu ();

		// Escape closes both overlays, shows the quit prompt and forces the side panel closed by
		// making moveSpeed negative if it was positive.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			displaySetting = false;
			displayInfo = false;
			displayConfirmQuit = true;

			if (moveSpeed > 0) {
				
				moveSpeed = -moveSpeed;
			}
		} else if (Input.GetKeyUp (KeyCode.Space)) {
			// Space goes straight to the action scene with the same fade that the Play button
			// uses.
			AutoFade.LoadLevel("ActionPhaseScene", 0.5f, 0.5f, Color.black);
		}

		
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				// Touch positions have their origin at the bottom-left, while GUI rects start at
				// the top-left, so y is flipped to compare against the coordinates OnGUI draws
				// with.
				Vector2 touchPos = Input.GetTouch (0).position;
				touchPos.y = Screen.height - touchPos.y;

				// On Began, the first matching region wins. The side-button regions span x 0 to
				// the button's width whatever its slide offset, so they can be hit while hidden,
				// and the Ended handler filters that case out. A hit swaps in the highlighted
				// texture and records the button.
				if (touchPos.x >= 0 && touchPos.x <= btnVol.width && touchPos.y >= 934 && touchPos.y <= 934 + btnVol.height) {
					btnVol = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Volume Effect");
					buttonID = 1;
				} else if (touchPos.x >= 0 && touchPos.x <= btnInfo.width && touchPos.y >= 774 && touchPos.y <= 774 + btnInfo.height) {
					btnInfo = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Info Effect");
					buttonID = 2;
				} else if (touchPos.x >= 0 && touchPos.x <= btnShare.width && touchPos.y >= 854 && touchPos.y <= 854 + btnShare.height) {
					btnShare = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Share Effect");
					buttonID = 3;
				} else if (touchPos.x >= 0 && touchPos.x <= btnDownload.width && touchPos.y >= 1014 && touchPos.y <= 1014 + btnDownload.height) {
					btnDownload = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Download Effect");
					buttonID = 4;
				} else if (touchPos.x >= 240 && touchPos.x <= 240 + btnPlay.width && touchPos.y >= 1170 && touchPos.y <= 1170 + btnPlay.height) {
					
					btnPlay = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Play Effect");
					buttonID = 5;
				} else if (touchPos.x >= 0 && touchPos.x <= btnSetting.width && touchPos.y >= 1090 && touchPos.y <= 1090 + btnSetting.height) {
						
					// The settings button acts at once on Began: flipping moveSpeed reverses the
					// slide, so one tap opens the panel and the next closes it, and both overlays
					// are dismissed.
					moveSpeed = -moveSpeed;
					displayInfo = false;
					displaySetting = false;
					toggleMenuSound.audio.Stop ();
					toggleMenuSound.audio.Play ();
						
				} else if (touchPos.x >= 153 && touchPos.x <= 567 && touchPos.y >= 500 && touchPos.y <= 572) {
					if (setting.IsSoundOn && displaySetting) {
						// Turning sound off zeroes all three volumes rather than stopping the
						// sources.
						setting.saveSound (0);
						sound = Resources.Load<Texture> ("Furious Racing/Menu/Option/Sound_off_2");
						soundTrack.audio.volume = 0;
						toggleMenuSound.audio.volume = 0;
						clickSound.audio.volume = 0;
					} else if (displaySetting) {
						
						setting.saveSound (1);
						sound = Resources.Load<Texture> ("Furious Racing/Menu/Option/Sound_on_2");
						
						soundTrack.audio.volume = 1;
						soundTrack.audio.Play ();
						toggleMenuSound.audio.volume = 1;
						clickSound.audio.volume = 1;
					}
			
				} else if (touchPos.x >= 153 && touchPos.x <= 567 && touchPos.y >= 600 && touchPos.y <= 672) {
					if (setting.IsVibrateOn && displaySetting) {
						setting.saveVibrate (0);
						vibrate = Resources.Load<Texture> ("Furious Racing/Menu/Option/vibrate_off");
					} else if (displaySetting) {
						setting.saveVibrate (1);
						vibrate = Resources.Load<Texture> ("Furious Racing/Menu/Option/vibrate_on");
					}
				} else if (touchPos.x >= 153 && touchPos.x <= 567 && touchPos.y >= 700 && touchPos.y <= 772) {
					displaySetting = false;	
					
				}
			}
		}

		if (Input.touchCount > 0) {
			// On Ended, restore the normal texture of the button the touch began on, then act on
			// it.
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				switch (buttonID) {
				case 1:
					btnVol = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Volume");
					// Ignored while the side panel is closed or closing (moveSpeed negative) or
					// any overlay is showing, so a hidden button whose hit area still responds
					// does nothing.
					if (moveSpeed < 0 || displayConfirmQuit || displayInfo || displaySetting) {
						
						break;
					} else {
						displaySetting = true;
						displayInfo = false;
						clickSound.audio.Stop ();
						clickSound.audio.Play ();
					}
					break;
				case 2:
					btnInfo = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Info");
					// Opens the credits window under the same conditions as the Volume button.
					if (moveSpeed < 0 || displayConfirmQuit || displayInfo || displaySetting) {
						break;
					}
					displayInfo = true;
					displaySetting = false;
					clickSound.audio.Stop ();
					clickSound.audio.Play ();
					break;
				case 3:
					// Share and download only restore their texture and trigger nothing else.
					btnShare = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Share");
					break;
				case 4:
					btnDownload = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Download");
					break;
				case 5:
					// Play is not gated on the panel or overlays. It clears every flag, hides the
					// banner through the scene object named Admob, which must exist and carry an
					// AdmobControl, and fades through black to the action scene.
					displaySetting = false;
					displayInfo = false;
					displayConfirmQuit = false;
					btnPlay = Resources.Load<Texture> ("Furious Racing/Menu/Top menu/Play");
					GameObject.Find ("Admob").GetComponent<AdmobControl> ().hideBaner ();
					AutoFade.LoadLevel("ActionPhaseScene", 0.5f, 0.5f, Color.black);
					clickSound.audio.Stop ();
					clickSound.audio.Play ();
					break;
				default:
					break;
				
				}
				
				// Reset so that a later Ended with no recorded press matches no case.
				buttonID = -1;
			}
		}
	}
	
	/// <summary>
	/// Moves the four side buttons by moveSpeed each frame. When opening (positive step), it adds
	/// until an offset reaches or passes 0 and snaps it to 0 on the following frame; closing works
	/// the same way toward minus the button's width. Example for a 100-wide button opening at 12:
	/// -100, -88, …, -4, 8, then 0.
	/// </summary>
	private void toggleMenu ()
	{
		if (moveSpeed > 0) {
			if (moveVol < 0) {
				moveVol += moveSpeed;
			} else {
				moveVol = 0;
			}
				
			if (moveInfo < 0) {
				moveInfo += moveSpeed;
			} else {
				moveInfo = 0;
			}
				
			if (moveShare < 0) {
				moveShare += moveSpeed;
			} else {
				moveShare = 0;
			}
				
			if (moveDownload < 0) {
				moveDownload += moveSpeed;
			} else {
				moveDownload = 0;
			}
		} else {
			// The closing limit reads the width of whichever texture is currently assigned to the
			// button, normal or highlighted.
			if (moveVol > -btnVol.width) {
				moveVol += moveSpeed;
			} else {
				moveVol = -btnVol.width;
			}
				
			if (moveInfo > -btnInfo.width) {
				moveInfo += moveSpeed;
			} else {
				moveInfo = -btnInfo.width;
			}
				
			if (moveShare > -btnShare.width) {
				moveShare += moveSpeed;
			} else {
				moveShare = -btnShare.width;
			}
				
			if (moveDownload > -btnDownload.width) {
				moveDownload += moveSpeed;
			} else {
				moveDownload = -btnDownload.width;
			}
		}
	}
	
	/// <summary>
	/// Body of the info window; it runs inside GUI.Window, so its rects are relative to the
	/// window's top-left, and focusing itself on every call keeps it in front.
	/// </summary>
	void WindowFunction (int windowID)
	{
		GUI.FocusWindow (0);
		
		// Background fill inset 4 px from the window's top-left corner.
		GUI.DrawTexture (new Rect (4, 4, 493, 533), fillBackground);
		
	
		GUIStyle labelStyle = new GUIStyle ("label");

		labelStyle.alignment = TextAnchor.MiddleCenter;
		GUIStyle normal = new GUIStyle ("label");
		normal.alignment = TextAnchor.MiddleCenter;

		normal.fontSize = 18;

		// One style object is reused, at 40 pt for the title and then 30 pt for the headings,
		// while names use the 18 pt style; every label is 500 wide, the window's width, so
		// MiddleCenter centres the text.
		labelStyle.fontSize = 40;
		GUI.Label (new Rect (0, -20, 500, 100), "INFORMATION", labelStyle);
		labelStyle.fontSize = 30;
		GUI.Label (new Rect (0, 20, 500, 100), "GAME DESIGN", labelStyle);
		GUI.Label (new Rect (0, 50, 500, 100), "JORDAN BLAKE", normal);
		GUI.Label (new Rect (0, 100, 500, 100), "ARTIST", labelStyle);
		GUI.Label (new Rect (0, 130, 500, 100), "SAM RIVERA", normal);
		GUI.Label (new Rect (0, 160, 500, 100), "CASEY MORGAN", normal);
		GUI.Label (new Rect (0, 220, 500, 100), "SOUND", labelStyle);
		GUI.Label (new Rect (0, 250, 500, 100), "TAYLOR REED", normal);
		GUI.Label (new Rect (0, 300, 500, 100), "DEVELOPER", labelStyle);
		GUI.Label (new Rect (0, 330, 500, 100), "ROBIN HALE", normal);
		GUI.Label (new Rect (0, 360, 500, 100), "AVERY FINCH", normal);

		GUIStyle buttonStyle = new GUIStyle ("button");
		buttonStyle.alignment = TextAnchor.MiddleCenter;
		buttonStyle.fontSize = 20;
		// Clearing the flag stops OnGUI from calling GUI.Window, so the window disappears on the
		// next GUI pass.
		if (GUI.Button (new Rect (190, 455, 120, 60), "CLOSE", buttonStyle)) {

			displayInfo = false;
			
		}
	}
	
	/// <summary>
	/// Quit prompt drawn as window 1, using the same inset fill and centred-label layout as the
	/// info window.
	/// </summary>
	void ConfirmWindowFunction (int windowID)
	{
		GUI.FocusWindow (1);
		
		GUI.DrawTexture (new Rect (4, 4, 493, 193), fillBackground);
		
		
		GUIStyle labelStyle = new GUIStyle ("label");
		labelStyle.alignment = TextAnchor.MiddleCenter;
		GUIStyle normal = new GUIStyle ("button");
		normal.alignment = TextAnchor.MiddleCenter;
		normal.fontSize = 20;
		
		labelStyle.fontSize = 40;
		GUI.Label (new Rect (0, -20, 500, 100), "CONFIRM", labelStyle);
		labelStyle.fontSize = 30;
		GUI.Label (new Rect (0, 20, 500, 100), "DO YOU WANT TO QUIT", labelStyle);

	
		if (GUI.Button (new Rect (90, 120, 120, 60), "YES", normal)) {
			// Application.Quit closes the built player; in the editor it has no effect.
			Application.Quit ();
			
		}
		
		if (GUI.Button (new Rect (290, 120, 120, 60), "NO", normal)) {
			// NO only hides the prompt; the side panel that Escape closed stays closed.
			displayConfirmQuit = false;
			
		}
	}
}
