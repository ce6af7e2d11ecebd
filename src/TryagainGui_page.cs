/*
 * Results screen. Start locates the buttons by name and runs the achievement check. Once
 * camfollow.mee.stopthiscamera is set, Update fills the score texts a single time, adds the
 * earnings to the saved coin total and counts the displayed total up from zero. Clicks retry, go
 * home or open more games; the scene changes pass through the loading scene.
 */
using UnityEngine;

using System;

public class TryagainGui_page : MonoBehaviour
{
	public GUITexture ContinueGui;
	public GUITexture BackGui,HomeGui,MoreGui,yourScore,more_gui;
	private GUITexture Criminlescaped_guii,Scorebox2_gui,chaseagain_gui,moregame_btn,AchiGui,leadrGui,home_gui;
	private GameObject Playareacontrols;
	public GUIText ScoreeText,TotalDistanceText,OvertakesText,TimeBonusText,LevelScore;	
	public static TryagainGui_page mee = null;
	public static bool fromfail=false;
	private GUITexture UpgradeNoww;
	public static bool showupgradefromtry;
	
	
	
	void Start ()
	{
		mee = this;
		runonce = true;
		fromfail=true;
		moregame_btn = GUIUtils.FindAndFit("moregames_gui");
		showupgradefromtry= false ;
		Playareacontrols = GameObject.Find("NewPlayareabtns");
		Invoke("delaySubmitScore", 0.5f);
		Criminlescaped_guii = GUIUtils.FindAndFit("Criminlescaped_guii");
		chaseagain_gui = GUIUtils.FindAndFit("chaseagain_gui");
		Scorebox2_gui = GUIUtils.FindAndFit("Scorebox2_gui");
	
		home_gui = GUIUtils.FindAndFit("home_gui");
		
		// At 1280x720, this gives font size 51 at about (610, 424), because the size and offset
		// are fractions of the screen.
		LevelScore.fontSize = Screen.width/25;
		LevelScore.pixelOffset=new Vector2((Screen.width/2.1f),(Screen.height/1.7f));
		
		
		GSConfig.checkAchievments();
	}
	private void addDelayLCompl()
	{
	
	}
	private void delaySubmitScore()
	{
	
		
	}
	private void loadonclick(Vector2 position)
	{
		fromfail=true;
		if (chaseagain_gui.GetScreenRect().Contains(position))
		{
			// Flashes the button to 0.1 alpha and back, then delays tryagain by 0.5 s so the flash
			// can finish before the scene changes.
			iTween.FadeTo(chaseagain_gui.gameObject, iTween.Hash("alpha", 0.1, "time", 0.05f));
			iTween.FadeTo(chaseagain_gui.gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2f));
			Invoke("tryagain", 0.5f);
		}
		
		if (home_gui.GetScreenRect().Contains(position))
		{
			
			// The loading scene reads loadNow and levelName, so they are set before switching to
			// it.
			Loading.loadNow=false;
			Loading.levelName="Menu";
			Application.LoadLevel("loading");
			print("tryMeny");
			HighwayMenu.KilledTheifs=0;
		}
		if (moregame_btn.GetScreenRect().Contains(position))
		{
			iTween.FadeTo(moregame_btn.gameObject, iTween.Hash("alpha", 0.1, "time", 0.05f));
			iTween.FadeTo(moregame_btn.gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2f));
			IntegerMoreGames.Share();
			print("********** moregames");
		}
	
	}
	void tryagain()
	{
		
		Loading.loadNow=false;
		PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
		Loading.levelName="MainGame";
		Application.LoadLevel("loading");
		HighwayMenu.KilledTheifs=0;
		
		
	}
	
	
	void Update () 
	{
		// runonce limits this block to one pass; without it the coin total would grow on every
		// frame while the camera stays stopped.
		if(camfollow.mee.stopthiscamera)
		{
		
			if(runonce)
			{
				Playareacontrols.SetActive(false);
				
				ScoreeText.fontSize = Screen.width/30;
				ScoreeText.pixelOffset=new Vector2((Screen.width/1.8f),(Screen.height/2.2f));
				ScoreeText.text = ""+(HighwayMenu.KilledTheifs);
				
				TotalDistanceText.fontSize = Screen.width/30;
				TotalDistanceText.pixelOffset=new Vector2(Screen.width/1.8f,(Screen.height/2.65f));							
				TotalDistanceText.text = ""+(carControlls.mee.LevelDistance)+" kms";
				
				OvertakesText.fontSize = Screen.width/30;
				OvertakesText.pixelOffset=new Vector2((Screen.width/1.78f),(Screen.height/3.2f));
				OvertakesText.text = ""+(carControlls.mee.CloseOverTakes);
				
				
				TimeBonusText.fontSize = Screen.width/30;
				TimeBonusText.pixelOffset=new Vector2((Screen.width/1.8f),(Screen.height/4.4f));
				// The time bonus is two per elapsed second: 1 min 15 s gives 2 * 75 = 150, shown
				// as "$150".
				TimeBonusText.text = "$"+(2*(camfollow.displayMinutes*60+camfollow.displaySeconds));
				
				
				// The same time bonus plus the car's levelScore is added to the coins, which are
				// then stored as an int and saved at once.
				HighwayMenu.HighWayTotalCoins = HighwayMenu.HighWayTotalCoins +  (2*(camfollow.displayMinutes*60+camfollow.displaySeconds))+carControlls.mee.levelScore;
				
				PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighwayMenu.HighWayTotalCoins.ToString()));
				PlayerPrefs.Save();
				LevelScore.text = "";	
				// After a 1 s delay, iTween counts from 0 to the saved total over 2 s and passes
				// each value to tweenOnUpdateCallBack; the text is cleared first so it stays blank
				// during the delay.
				iTween.ValueTo(gameObject,iTween.Hash("from",(0),"to",PlayerPrefs.GetInt(gameEnum.TotalCoins),"time",2.0f,"onupdatetarget",gameObject,"onupdate","tweenOnUpdateCallBack","easetype",iTween.EaseType.easeOutQuad,"delay",1));
				runonce = false;
			}
		}
		if(Input.GetMouseButtonDown(0))
			loadonclick(Input.mousePosition);
	}
	/// <summary>
	/// The cast truncates, so 149.8 shows as 149.
	/// </summary>
	void tweenOnUpdateCallBack(float money)
	{
		LevelScore.text = "TOTAL MONEY $"+(int)money;
	}
	bool runonce =true;
}
