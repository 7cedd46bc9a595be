/*
 * Shows a scrollable list of fifteen achievements, each with an icon, goal text and coin reward.
 * Awake builds the settings, the reward sound, the profile and the manager. Start loads the
 * textures and wires one button per row. OnGUI draws the list every frame and shows a reward
 * button only on rows in the CLAIM_NOT_REWARD state. Update turns touch drags into scroll motion
 * that slows to a stop, and Escape leaves the screen.
 */
using UnityEngine;

public class AcchievementScript : MonoBehaviour {

	private Vector2 scrollPosition = Vector2.zero;
	
	private Texture background;
	/// <summary>
	/// Row i uses texture Icon(i+1), so rows 0 to 14 show Icon1 to Icon15.
	/// </summary>
	private Texture[] achieveIcon = new Texture[15];
	private Texture tab;
	private Texture imgReward;
	private Texture imgRewardEffect;
	
	private ImageButton[] btns = new ImageButton[15];
	
	private Texture scrollBar;
	
	/// <summary>
	/// sens is the scroll step added each frame; sensTime is the growing Lerp factor that shrinks
	/// it.
	/// </summary>
	private float sens,sensTime;
	
	/// <summary>
	/// These are static so the nested ClickProcess instances can reach them without a reference to
	/// this component.
	/// </summary>
	private static AchievementManager achievementManager;
	private static AchievementProfile achievementProfile;
	
	public Font customFont;
	
	private static GameObject rewardSound;
	private Settings setting;
	
	void Awake(){
		
		setting = new Settings();
		setting.load ();
		
		rewardSound = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/Sounds/Achievement"));
		// When sound is off the sound is muted rather than skipped, so ClickProcess can play it
		// without checking settings.
		if (setting.IsSoundOn){
			rewardSound.audio.volume = 1f;
		} else {
			rewardSound.audio.volume = 0f;
		}
		
		achievementProfile = new AchievementProfile();
		UserProfile user = new UserProfile();
		achievementManager = new AchievementManager(achievementProfile, user);
	}
		
	// Use this for initialization
	void Start () {
		background = Resources.Load<Texture>("Furious Racing/Menu/Acchievement/Background");
		tab = Resources.Load<Texture>("Furious Racing/Menu/Acchievement/Table Center");
		imgReward = Resources.Load<Texture>("Furious Racing/Menu/Acchievement/Rewards");
		imgRewardEffect = Resources.Load<Texture>("Furious Racing/Menu/Acchievement/Rewards Effect");
		scrollBar = Resources.Load<Texture>("Furious Racing/Menu/Acchievement/Scroll Bar");
		for(int i=0; i<15; i++){
			achieveIcon[i] = Resources.Load<Texture>("Furious Racing/Menu/Acchievement/Icon"+(i+1));
		
			// Button y values are in scroll-view content space and use the same 219 row pitch as
			// OnGUI, so row 2 gets y = 583.
			btns[i] = new ImageButton(imgReward, imgRewardEffect, new Rect(390f, 145 + 219*i, imgReward.width, imgReward.height));
			btns[i].setClickListener(new ClickProcess(i));
		}
	}
	
	void OnGUI () {
	
		GUI.skin.font = customFont;
		GUI.DrawTexture (new Rect(0,0,background.width, background.height), background);
		
		// The 660x1112 viewport shows part of the 3300-high content, and the empty GUIStyles hide
		// the built-in scrollbars.
		scrollPosition = GUI.BeginScrollView(new Rect(30f, 116f, 660f, 1112f), scrollPosition, new Rect(0,0,660f, 3300), new GUIStyle(), new GUIStyle());
		for(int i=0; i<15; i++){
			GUI.DrawTexture (new Rect(0f, 37 + 219*i, tab.width, tab.height), tab);
			GUI.DrawTexture (new Rect(20f, 48 + 219*i,achieveIcon[i].width, achieveIcon[i].height), achieveIcon[i]);
			
			switch(i){
			// Row 0 leaves out 219*i because its offset is zero.
			case 0: 
				GUI.Label(new Rect(90f, 107, 400f, 40f), "DRIVE  2000M"); 
				GUI.Label(new Rect(180f, 149, 400f, 40f), "100 COINS");
				break;
			case 1: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "DRIVE  5000M"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "200 COINS");
				break;
			case 2: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "DRIVE  7000M"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "500 COINS");
				break;
			case 3: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "DRIVE  10000M"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "1000 COINS");
				break;
			case 4: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "DRIVE  15000M"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "1500 COINS");
				break;
			case 5: 
				GUI.Label(new Rect(90f, 107 + 219*i , 400f, 40f), "DRIVE  20000M"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "2000 COINS");
				break;
			case 6: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "DRIVE FOR 30 MINUTES"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "250 COINS");
				break;
			case 7: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "DRIVE FOR 60 MINUTES"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "500 COINS");
				break;
			case 8: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "COLLECT 500 COINS"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "100 COINS");
				break;
			case 9: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "COLLECT 1000 COINS"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "200 COINS");
				break;
			case 10: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "UNLOCK BUGATTI VEYRON"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "200 COINS");
				break;
			case 11: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "UNLOCK CORVETTE XV2"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "200 COINS");
				break;
			case 12: 
				GUI.Label(new Rect(90f, 107 + 219*i , 400f, 40f), "COLLECT 2000 COINS"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "300 COINS");
				break;
			case 13: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "UNLOCK HUMMER"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "500 COINS");
				break;
			case 14: 
				GUI.Label(new Rect(90f, 107 + 219*i, 400f, 40f), "UNLOCK ALL ACHIEVEMENT"); 
				GUI.Label(new Rect(180f, 149 + 219*i, 400f, 40f), "5000 COINS");
				break;
		  }
			
			if(achievementProfile.getAchievementID(i) == AchievementProfile.STATE.CLAIM_NOT_REWARD){
				btns[i].draw();
			}
		}
		GUI.EndScrollView();
		
		// This is drawn after EndScrollView, so its position is in screen space and tracks the
		// scroll through calScrollPos.
		GUI.DrawTexture (new Rect(690f, calScrollPos(), scrollBar.width, scrollBar.height), scrollBar);
	}
	
	private class ClickProcess : ClickListener {
		private int id;
		
		public ClickProcess(int id) {
			this.id = id;
		}
		
		public override void onClick() {
			// The row index is cast straight to the enum, so the row order must match the enum
			// order.
			achievementManager.getReward((AchievementManager.ACHIEVEMENT)id);
			// Stopping first restarts the clip from its beginning if an earlier click is still
			// playing.
			rewardSound.audio.Stop();
			rewardSound.audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			AutoFade.LoadLevel("ActionPhaseScene", 0.5f, 0.5f, Color.black);
		}
		// A finger held still halts scrolling, while a moving finger sets the step to twice its
		// vertical movement.
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary){
			sens = 0;
			sensTime = 0;
		} else if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved){
			sens = 2 * Input.GetTouch(0).deltaPosition.y;
		}
		// sensTime grows by 0.1 per second, so Lerp removes a growing fraction of sens each frame.
		// Once sensTime reaches 1, Lerp returns 0 and the else branch resets both values.
		sensTime += 0.1f*Time.deltaTime;
		if(sens != 0){
			sens = Mathf.Lerp(sens, 0, sensTime);
			scrollPosition.y += sens;
		}else{
			sens = 0f;
			sensTime = 0;
		}
		
	}
	
	private float calScrollPos(){
		// Maps a scroll offset from 0 to 2188 (3300 content minus the 1112 viewport) onto bar y
		// values from 130 to 1073. An offset of 1094 gives 601.5.
		return 130f + 943f*(scrollPosition.y / 2188f);
	}
}
