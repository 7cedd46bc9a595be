/*
 * Shows the mission screen: Awake builds a user profile, a MissionManager over it and a
 * MissionDescription filled from the profile's mission, Start loads the textures and buttons, and
 * OnGUI redraws from that shared state each frame. The reward button appears only while the
 * manager reports the mission complete, and clicking it claims the reward and reloads the texts.
 * The back button and the Escape key both fade to ActionPhaseScene.
 */
using UnityEngine;

public class MissionScript : MonoBehaviour
{
	private Texture background, btnBack, btnBackEffect, bang, btnReward, btnRewardEffect, complete;
	private ImageButton back, reward;
	public Font customFont;
	
	/// <summary>
	/// Static so the nested ClickProcess, which holds no reference to this component, can reach the
	/// profile and manager in its reward case.
	/// </summary>
	private static UserProfile userProfile = null;
	private static MissionManager missionManager = null;
	private MissionDescription description = null;
	
	private string labelText = string.Empty;
	
	void Awake()
	{
		// initiate object
		userProfile = new UserProfile();
		missionManager = new MissionManager(userProfile);
		description = new MissionDescription();
		// Awake runs before Start, so the description already exists when Start hands it to the
		// reward button's listener.
		description.refreshMission(userProfile.Mission);
	}
	
	// Use this for initialization
	void Start ()
	{
		background = Resources.Load("Furious Racing/Menu/Misson/Background") as Texture;
		btnBack = Resources.Load("Furious Racing/Menu/Misson/Back") as Texture;
		btnBackEffect = Resources.Load("Furious Racing/Menu/Misson/Back Effect") as Texture;
		bang = Resources.Load("Furious Racing/Menu/Misson/Bang") as Texture;
		btnReward = Resources.Load("Furious Racing/Menu/Misson/Receive") as Texture;
		btnRewardEffect = Resources.Load("Furious Racing/Menu/Misson/Receive Effect") as Texture;
		complete = Resources.Load("Furious Racing/Menu/Misson/Complete") as Texture;
		
		back = new ImageButton(btnBack, btnBackEffect, new Rect(4, 35, btnBack.width, btnBack.height));
		// Listener id 1 selects the scene change in ClickProcess.onClick; id 2 selects the reward
		// claim.
		back.setClickListener(new ClickProcess(1));
		
		reward = new ImageButton(btnReward, btnRewardEffect, new Rect(174, 1172, btnReward.width, btnReward.height));
		reward.setClickListener(new ClickProcess(2, description));
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, background.width, background.height), background);
		
		back.draw();
		
		GUI.DrawTexture(new Rect(43, 335, bang.width, bang.height), bang);
		GUI.DrawTexture(new Rect(43, 581, bang.width, bang.height), bang);
		GUI.DrawTexture(new Rect(43, 827, bang.width, bang.height), bang);
		
		if(missionManager.isMissionCompleted())
			reward.draw();
		
		if(missionManager.IsCompletedSubMission_1)
			GUI.DrawTexture(new Rect(608, 340, complete.width, complete.height), complete);
		if(missionManager.IsCompletedSubMission_2)
			GUI.DrawTexture(new Rect(608, 586, complete.width, complete.height), complete);
		if(missionManager.IsCompletedSubMission_3)
			GUI.DrawTexture(new Rect(608, 832, complete.width, complete.height), complete);
		
		GUI.skin.font = customFont;
		// Pads the coin count with leading zeros to seven digits; for example, 42 falls in the
		// under-100 branch and shows as 0000042.
		if(userProfile.Coin<10) labelText = "000000";
		else if(userProfile.Coin<100) labelText = "00000";
		else if(userProfile.Coin<1000) labelText = "0000";
		else if(userProfile.Coin<10000) labelText = "000";
		else if(userProfile.Coin<100000) labelText = "00";
		else if(userProfile.Coin<1000000) labelText = "0";
		else if(userProfile.Coin<10000000) labelText = string.Empty;
		
		// Size 26 applies only to the coin label; the shared skin is set back to 40 for the three
		// sub-mission labels below.
		GUI.skin.label.fontSize = 26;
		GUI.Label(new Rect(550, 41, 220, 100), labelText + userProfile.Coin.ToString());
		GUI.skin.label.fontSize = 40;
		
		GUI.Label(new Rect(120, 365, 470, 100), description.getSubMis1());
		GUI.Label(new Rect(120, 611, 470, 100), description.getSubMis2());
		GUI.Label(new Rect(120, 857, 470, 100), description.getSubMis3());
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
    		AutoFade.LoadLevel("ActionPhaseScene", 0.5f, 0.5f, Color.black);
	}
	
	class ClickProcess : ClickListener
	{
		private int id = 0;
		private MissionDescription description;
		
		public ClickProcess (int id)
		{
			this.id = id;
		}
		
		public ClickProcess (int id, MissionDescription description)
		{
			this.id = id;
			this.description = description;
		}
		
		public override void onClick ()
		{
			switch (id) 
			{
				case 1:
					AutoFade.LoadLevel("ActionPhaseScene", 0.5f, 0.5f, Color.black);
					break;
					
				case 2:
					// Claims the reward, then rebuilds the description from the profile's current
					// mission so the next OnGUI pass draws the updated texts.
					missionManager.getReward();
					description.refreshMission(userProfile.Mission);
					break;
				default:
					break;
			}
		}
	}	
}
