/*
 * Runs the main menu. It loads the saved coin total and owned cars from PlayerPrefs, shows one
 * police car at a time, and lets the player step through the cars, buy the shown one, start the
 * game or open the free-coin and buy-coin overlays. Update polls every mouse-down and sends it to
 * handlers by testing each GUITexture's screen rect, while iTween does every fade and slide. A few
 * flags tie these together: pageIs gates the car arrows and drives the slide, clickNow debounces
 * the page buttons, and Inminiscreen, Inbuycoinss and Infreecoinss route taps to the overlays.
 * Coroutines started by name reset these flags after fixed delays, and the reward methods write
 * coins back to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The upgrade button enables GetComponent&lt;Camera&gt;(), so this component expects a Camera on
/// the same object.
/// </summary>
public class mainmenu : MonoBehaviour
{
	
	/// <summary>
	/// Start sets this to the running instance, so it stays null until Start has run.
	/// </summary>
	public static mainmenu mee;
	/// <summary>
	/// Index of the shown car, shared by PoliceCars, CarPrices and CarsBuyed. Because it is static
	/// it keeps its value across scene loads, so the menu reopens on the last chosen car. The arrow
	/// handlers keep it between 0 and 6.
	/// </summary>
	public static int PoliceCarNumber = 0;
	/// <summary>
	/// Set true by an arrow tap and cleared by removeclick 1.5 s later.
	/// </summary>
	public static bool runnRotation = false;
	/// <summary>
	/// Price for each car index. Index 0 costs 0 and CarsBuyed already marks it owned, so the first
	/// car needs no purchase.
	/// </summary>
	public static int[] CarPrices = {0,50000,100000,150000,205000,250000,350000};
	/// <summary>
	/// This has more slots than CarPrices. Indices 7 and 8 can be filled from PlayerPrefs, but 7 to 9
	/// cannot be reached by the arrows.
	/// </summary>
	public static int[] CarsBuyed = {1,0,0,0,0,0,0,0,0,0};
	public static int[] RewardsToEarn = {5000,10000,5000,15000,5000};
	public static float TotalCoins=0;
	public static int KilledTheifs=0;
	/// <summary>
	/// Coin balance shown on the menu. PlayerPrefs stores it as an int, but it is held here as a
	/// float, so every save turns it back into an int by parsing its text.
	/// </summary>
	public static float HighWayTotalCoins;
	/// <summary>
	/// When true, Start skips the title wait and fades the upgrade page in at once.
	/// </summary>
	public static bool callstore=false;
	public static int showads=0;
	public GUIText AvailableMoney_txt;
	public GUIText carCost_txt;
	GUITexture upgrade_btn;
	GUITexture settings_btn;
	GUITexture availablemoney_gui;
	GUITexture costbox_gui;
	GUITexture prevarrow;
	GUITexture nextarrow;
	GUITexture Achiev_gui;
	GUITexture leader_gui;
	GUITexture buyCar_gui;
	GUITexture play_gui;
	GUITexture timuzsetting_gui;
	GUITexture soundGui;
	public GameObject moregamesgui;

	GUITexture freecoins_gui;
	GUITexture buycoins_gui;
	/// <summary>
	/// Mode string read by Update. "UpgradePage" accepts arrow taps, "ClickedNext" and
	/// "ClickedPrev" animate a slide each frame, and "SettingsPage" makes the arrows ignore taps.
	/// </summary>
	public string pageIs="UpgradePage";
	/// <summary>
	/// Set only by the arrow handlers. Update lerps both of these cars while a slide is running.
	/// </summary>
	GameObject outgoingCar;
	GameObject incomingCar;
	/// <summary>
	/// Slide targets. On next the outgoing car heads to dummypos1, on previous it heads to
	/// dummypos2, and the incoming car always heads to dummypos3, the display spot.
	/// </summary>
	public Transform dummypos1;
	public Transform dummypos2;
	public Transform dummypos3;
	/// <summary>
	/// Cars indexed like CarPrices. Start deactivates all but the selected one, and each arrow tap
	/// activates the incoming car.
	/// </summary>
	public GameObject[] PoliceCars;
	private float SpeedPos=1f;
	private float SpeedRot=1f;
	public static int RewardAmount;
	public AudioClip CarSwap;
	public AudioClip sirenSingle;
	public AudioClip carbuyorplay;
	public GameObject singleShotSound;
	
	GUITexture transperent_gui;
	GUITexture like_free;
	GUITexture share_free;
	GUITexture download_free;
	GUITexture home_gui;
	public static GUITexture minipack;
	GUITexture superpack;
	GUITexture ultrapack;
	GUITexture hugepack;
	GUITexture noads;
	GUITexture check_ok_like;
	GUITexture check_ok_share;
	GUITexture check_ok_download;
	GUITexture check_ok_p1;
	GUITexture check_ok_p2;
	GUITexture check_ok_p3;
	GUITexture check_ok_p4;
	GUITexture check_ok_p5;
	/// <summary>
	/// Set when a pack or no-ads button is tapped on the buy overlay, and cleared in Start and
	/// purchaseFailedEvent.
	/// </summary>
	bool onTimeclick;
	bool Inbuycoinss;
	bool Infreecoinss;
	/// <summary>
	/// Inminiscreen is true while either coin overlay is open and gates every overlay button.
	/// Inbuycoinss and Infreecoinss tell which overlay it is.
	/// </summary>
	bool Inminiscreen;



	/// <summary>
	/// Coroutine started at the end of Start. It waits for the download to finish before checking
	/// the result.
	/// </summary>
	private IEnumerator getMoreGamesPhpData()
	{
		print("prirovex Loading Data from php");
		WWW downloader = new WWW("http://games.example/apps/moregames/dg.php");
		yield return downloader;
		if (downloader.error == null)
		{
			print("prirovex Data free cash downlo="+downloader.text);
			// On success the reply text becomes the id used by the download reward link. On error
			// the default below stays in use.
			gameID=downloader.text;
		}
		else
		{
			print("prirovex error getting dggame data: "+ downloader.error+downloader.text  );
		}
	}

	/// <summary>
	/// Store id appended to the download reward link until getMoreGamesPhpData replaces it.
	/// </summary>
	private string gameID="com.timuzsolutions.highway3d";
	/// <summary>
	/// Debounce for the settings and upgrade buttons. A tap clears it and enablebuttons sets it
	/// again after 0.8 s.
	/// </summary>
	bool clickNow=true;
	public GameObject adfreeBtn;
	/// <summary>
	/// These flags are static, so they survive scene reloads. That blocks a second claim in the
	/// same run during the delay before the reward method records the PlayerPrefs key.
	/// </summary>
	private static bool addedDownloadMoney=false;
	private static bool addedShareMoney=false;
	private static bool addedLikeMoney=false;
	/// <summary>
	/// Setup order matters: ownership and the coin total are read first, then widgets are found,
	/// hidden and placed off screen, and only then is either the upgrade page or the title sequence
	/// started.
	/// </summary>
	void Start()
	{
		mee = this;

		// Keeps the device screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	
		carControlls.TheifDied=false;
		runnRotation=false;

		HighWayTotalCoins=PlayerPrefs.GetInt(gameEnum.TotalCoins);

		AvailableMoney_txt.text="$"+HighWayTotalCoins;

		// Font sizes scale with screen width using integer division. For example, a width of 1280
		// gives 28 for the money text and 36 for the cost text.
		AvailableMoney_txt.fontSize=Screen.width/45;
		carCost_txt.fontSize=Screen.width/35;

		// A car counts as owned only when its key holds "true". A missing key leaves the array
		// default, which already owns car 0.
		if(PlayerPrefs.GetString(gameEnum.car0)=="true"){
			CarsBuyed[0]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car1)=="true"){
			CarsBuyed[1]=1;
		}
		 if(PlayerPrefs.GetString(gameEnum.car2)=="true"){
			CarsBuyed[2]=1;
		}
		 if(PlayerPrefs.GetString(gameEnum.car3)=="true"){
			CarsBuyed[3]=1;
		}
		 if(PlayerPrefs.GetString(gameEnum.car4)=="true"){
			CarsBuyed[4]=1;
		}
		 if(PlayerPrefs.GetString(gameEnum.car5)=="true"){
			CarsBuyed[5]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car6)=="true"){
			CarsBuyed[6]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car7)=="true"){
			CarsBuyed[7]=1;
		}
		if(PlayerPrefs.GetString(gameEnum.car8)=="true"){
			CarsBuyed[8]=1;
		}


		
		// Hides every car first so that only the selected one is visible, placed at the display
		// spot.
		foreach(GameObject car in PoliceCars)
		{
			car.SetActive(false);
		}
		
		PoliceCars[PoliceCarNumber].SetActive(true);
		PoliceCars[PoliceCarNumber].transform.position=dummypos3.transform.position;
		
		upgrade_btn=GUIUtils.FindAndFit("upgrade_btn");
		settings_btn=GUIUtils.FindAndFit("settings_btn");
		availablemoney_gui=GUIUtils.FindAndFit("availablemoney_gui");
		costbox_gui=GUIUtils.FindAndFit("costbox_gui");
		// The field nextarrow is bound to the object named "prevarrow", and prevarrow to
		// "nextarrow". The handlers and tweens below all use the field names.
		nextarrow=GUIUtils.FindAndFit("prevarrow");
		prevarrow=GUIUtils.FindAndFit("nextarrow");
		Achiev_gui=GUIUtils.FindAndFit("Achiev_gui");
		leader_gui=GUIUtils.FindAndFit("leader_gui");
		buyCar_gui=GUIUtils.FindAndFit("buyCar_gui");
		play_gui=GUIUtils.FindAndFit("play_gui");
		freecoins_gui=GUIUtils.FindAndFit("freecoins_gui");
		buycoins_gui=GUIUtils.FindAndFit("buycoins_gui");
		transperent_gui=GUIUtils.FindAndFit("transperent_gui");
		like_free = GUIUtils.FindAndFit("like_free");
		share_free = GUIUtils.FindAndFit("share_free");
		download_free = GUIUtils.FindAndFit("download_free");
		home_gui = GUIUtils.FindAndFit("home_gui");
		minipack = GUIUtils.FindAndFit("minipack");
		superpack = GUIUtils.FindAndFit("superpack");
		ultrapack = GUIUtils.FindAndFit("ultrapack");
		hugepack = GUIUtils.FindAndFit("hugepack");
		noads = GUIUtils.FindAndFit("noads");
		timuzsetting_gui=GUIUtils.FindAndFit("timuzsetting_gui");
		soundGui=GUIUtils.FindAndFit("soundGui");
		check_ok_like = GUIUtils.FindAndFit("check_ok_like");
		check_ok_share = GUIUtils.FindAndFit("check_ok_share");
		check_ok_download = GUIUtils.FindAndFit("check_ok_download");
		check_ok_p1 = GUIUtils.FindAndFit("check_ok_p1");
		check_ok_p2 = GUIUtils.FindAndFit("check_ok_p2");
		check_ok_p3 = GUIUtils.FindAndFit("check_ok_p3");
		check_ok_p4 = GUIUtils.FindAndFit("check_ok_p4");
		check_ok_p5 = GUIUtils.FindAndFit("check_ok_p5");
		// The cost box and cost text start inactive; ShowupgardePageButtons activates them again.
		costbox_gui.gameObject.SetActive(false);
		carCost_txt.gameObject.SetActive(false);
		Achiev_gui.gameObject.SetActive(false);
		nextarrow.gameObject.SetActive(false);
		
		Achiev_gui.gameObject.SetActive(false);
		leader_gui.gameObject.SetActive(false);
		play_gui.gameObject.SetActive(true);



		// Checkmarks start hidden; the overlay handlers enable them from PlayerPrefs each time an
		// overlay opens.
		check_ok_like.enabled = false;
		check_ok_share.enabled = false;
		check_ok_download.enabled = false;
		check_ok_p1.enabled = false;
		check_ok_p2.enabled = false;
		check_ok_p3.enabled = false;
		check_ok_p4.enabled = false;
		check_ok_p5.enabled = false;

		// Zero-time fades make these widgets invisible at once. Later fades with delays reveal
		// them.
		iTween.FadeTo(upgrade_btn.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(settings_btn.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(availablemoney_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(AvailableMoney_txt.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(freecoins_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(buycoins_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(like_free.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(share_free.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(download_free.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(minipack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(superpack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(hugepack.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(noads.gameObject,iTween.Hash("alpha",0,"time",0));
		// Drops pack buttons that were already bought before the resets move the upgrade widgets
		// off screen.
		checkLocks();
		upgardePageButtonsReset();
		settingPageButtonsReset();
		// When callstore is set, the top bar fades in with staggered delays from 0.8 s to 2.5 s
		// and the upgrade page is shown directly.
		if(callstore==true)
		{
			iTween.FadeTo(upgrade_btn.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",0.8f));
			iTween.FadeTo(settings_btn.gameObject,iTween.Hash("alpha",1,"time",2f,"delay",1.5f));
			iTween.FadeTo(availablemoney_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2f));
			iTween.FadeTo(AvailableMoney_txt.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5f));



			singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
			singleShotSound.GetComponent<AudioSource>().PlayOneShot (singleShotSound.GetComponent<AudioSource>().clip);

			singleShotSound.GetComponent<AudioSource>().volume=0.4f;

			// Blocks the page buttons until enablebuttons releases them 0.8 s later, so a tap
			// during the intro fade does nothing.
			clickNow=false;
			StartCoroutine("enablebuttons");
			
			iTween.FadeTo(freecoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5f));
			iTween.FadeTo(buycoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5f));
			settingPageButtonsReset();
			ShowupgardePageButtons();
		}
		else{
			// Otherwise only the title coroutine runs, and the upgrade page stays hidden until
			// AtfirstShowupgardePageButtons is called.
			StartCoroutine("Showtitle");
		}

		string base64EncodedPublicKey =
			"YOUR_BASE64_PUBLIC_KEY";

		onTimeclick = false;
		string[] listofsku={"com.timuzsolutions.highway3d.noads",
			"com.timuzsolutions.highway3d.40kcash",
			"com.timuzsolutions.highway3d.80kcash",
			"com.timuzsolutions.highway3d.300kcash",
			"com.timuzsolutions.highway3d.650kcash"};





		onTimeclick = false;


		StartCoroutine("getMoreGamesPhpData");
		print("add come das");

	}

	/// <summary>
	/// A pack whose PlayerPrefs key holds "true" has its button deactivated, so it can no longer be
	/// hit-tested.
	/// </summary>
	void checkLocks(){
		if(PlayerPrefs.GetString(gameEnum.miniPack)=="true"){
			minipack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.boosterPack)=="true"){
			superpack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.proPack)=="true"){
			ultrapack.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(gameEnum.superPack)=="true"){
			hugepack.gameObject.SetActive(false);
		}
	}


	
	
	/// <summary>
	/// Clears onTimeclick after a failed purchase so that pack taps start from a cleared flag
	/// again.
	/// </summary>
	void purchaseFailedEvent (string error, int response=1)
	{
		onTimeclick = false;
		string[] listofsku={"com.timuzsolutions.highway3d.noads",
			"com.timuzsolutions.highway3d.40kcash",
			"com.timuzsolutions.highway3d.80kcash",
			"com.timuzsolutions.highway3d.300kcash",
			"com.timuzsolutions.highway3d.650kcash"};
	}
	
	void queryInventoryFailedEvent (string error)
	{
	}
	
	
	
	
	/// <summary>
	/// Zero-time tweens move the upgrade widgets out of view at once: y -1 is below the screen and
	/// x ±2 is beside it, in the normalized coordinates GUITextures use. The cost text is faded
	/// rather than moved.
	/// </summary>
	void upgardePageButtonsReset()
	{
		iTween.FadeTo(carCost_txt.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.MoveTo(costbox_gui.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(nextarrow.gameObject,iTween.Hash("x",-2,"time",0));
		
		iTween.MoveTo(prevarrow.gameObject,iTween.Hash("x",2,"time",0));
		iTween.MoveTo(Achiev_gui.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(leader_gui.gameObject,iTween.Hash("y",-1,"time",0));
		
		iTween.MoveTo(buyCar_gui.gameObject,iTween.Hash("y",-1,"time",0));
		iTween.MoveTo(play_gui.gameObject,iTween.Hash("y",-1,"time",0));
	}
	
	/// <summary>
	/// The settings widgets are hidden instantly, but the more-games panel slides down to y -5 over
	/// 3 s after a 0.8 s delay.
	/// </summary>
	void settingPageButtonsReset()
	{
		iTween.FadeTo(timuzsetting_gui.gameObject,iTween.Hash("alpha",0,"time",0f));
		iTween.FadeTo(soundGui.gameObject,iTween.Hash("alpha",0,"time",0f));
		iTween.MoveTo(moregamesgui.gameObject,iTween.Hash("y",-5f,"time",3f,"delay",0.8f));
	}
	
	/// <summary>
	/// Every handler runs on the same mouse-down in the order written, so a handler that changes a
	/// flag affects the checks after it in the same frame.
	/// </summary>
	void Update()
	{
		
		if(Input.GetMouseButtonDown(0))
		{

			// Hides the upgrade widgets, then shows settings. ShowSettingsPage sets pageIs to
			// "SettingsPage", which stops the arrow checks below.
			if(settings_btn.GetScreenRect().Contains(Input.mousePosition)&&clickNow==true&&Inminiscreen==false){
				

				clickNow=false;
				StartCoroutine("enablebuttons");

				singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
				singleShotSound.GetComponent<AudioSource>().PlayOneShot (singleShotSound.GetComponent<AudioSource>().clip);
				
				singleShotSound.GetComponent<AudioSource>().volume=0.4f;

				upgardePageButtonsReset();
				ShowSettingsPage();
				
			}
			
			if(Achiev_gui.GetScreenRect().Contains(Input.mousePosition)&&Achiev_gui.enabled==true&&Inminiscreen==false)
			{
			}
			
			if(leader_gui.GetScreenRect().Contains(Input.mousePosition)&&leader_gui.enabled==true&&Inminiscreen==false)
			{
			}
			if(upgrade_btn.GetScreenRect().Contains(Input.mousePosition)&&clickNow==true&&Inminiscreen==false){
				

				clickNow=false;
				StartCoroutine("enablebuttons");

				singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
				singleShotSound.GetComponent<AudioSource>().PlayOneShot (singleShotSound.GetComponent<AudioSource>().clip);
				
				singleShotSound.GetComponent<AudioSource>().volume=0.4f;

				// Needs a Camera on this object, as noted on the class.
				GetComponent<Camera>().enabled=true;
				settingPageButtonsReset();
				ShowupgardePageButtons();
			}
			
			// Only plays a sound and starts the startgame coroutine, which loads the next scene
			// after a delay.
			if(play_gui.GetScreenRect().Contains(Input.mousePosition)&&play_gui.enabled==true&&Inminiscreen==false)
			{
				
				singleShotSound.GetComponent<AudioSource>().clip = carbuyorplay;
				singleShotSound.GetComponent<AudioSource>().PlayOneShot (singleShotSound.GetComponent<AudioSource>().clip);
				
				singleShotSound.GetComponent<AudioSource>().volume=1f;

				StartCoroutine("startgame");
			}
			
			if(buyCar_gui.GetScreenRect().Contains(Input.mousePosition)&&buyCar_gui.enabled==true&&Inminiscreen==false)
			{
				// Example: with 60000 coins, car 1 (50000) is bought and 10000 remains; with 49000
				// coins nothing happens and no message is shown.
				if(CarPrices[PoliceCarNumber]<=HighWayTotalCoins)
				{
					HighWayTotalCoins-=CarPrices[PoliceCarNumber];
					AvailableMoney_txt.text="$"+HighWayTotalCoins;
					// Saves right away so the spend and the ownership key below both reach disk.
					PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
					PlayerPrefs.Save();
					// Updates the in-memory ownership and swaps the buy widgets for the play
					// button without waiting for a car change.
					CarsBuyed[PoliceCarNumber]=1;
					costbox_gui.enabled=false;
					carCost_txt.enabled=false;
					buyCar_gui.enabled=false;
					play_gui.enabled=true;
					
					// Each index writes the same key that Start reads back, so ownership survives
					// a restart.
					if(PoliceCarNumber==0)
					{

						PlayerPrefs.SetString(gameEnum.car0,"true");
						print("buyed 1 car");
					}
					if(PoliceCarNumber==1)
					{

						PlayerPrefs.SetString(gameEnum.car1,"true");
						print("buyed 2 car");
					}
					if(PoliceCarNumber==2)
					{

						PlayerPrefs.SetString(gameEnum.car2,"true");
						print("buyed 3 car");
					}
					if(PoliceCarNumber==3)
					{

						PlayerPrefs.SetString(gameEnum.car3,"true");
						print("buyed 4 car");
					}
					if(PoliceCarNumber==4)
					{

						PlayerPrefs.SetString(gameEnum.car4,"true");
					}
					if(PoliceCarNumber==5)
					{

						PlayerPrefs.SetString(gameEnum.car5,"true");
					}
					if(PoliceCarNumber==6)
					{

						PlayerPrefs.SetString(gameEnum.car6,"true");
					}
					if(PoliceCarNumber==7)
					{

						PlayerPrefs.SetString(gameEnum.car7,"true");
					}
					if(PoliceCarNumber==8)
					{

						PlayerPrefs.SetString(gameEnum.car8,"true");
					}
					
				}
			}
			
			// Opens the free-coin overlay. Inminiscreen is still false in this frame, so the
			// overlay buttons checked later cannot react to this same tap.
			if(freecoins_gui.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==false)
			{
				moregamesgui.SetActive(false);
				Infreecoinss=true;
				iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",0.65f,"time",0.5f,"delay",0.1f));
				
				iTween.FadeTo(like_free.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f));
				iTween.FadeTo(share_free.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.8f));
				iTween.FadeTo(download_free.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1f));
				iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1.5f));
				
				// Inminiscreen only turns true 0.5 s later. Until then the main buttons, which
				// test for false, still answer taps.
				StartCoroutine("sendtominscreen");
				check_ok_like.enabled = false;
				check_ok_share.enabled = false;
				check_ok_download.enabled = false;
				// Checkmarks show rewards already claimed, read from the same keys the reward
				// methods write.
				if(PlayerPrefs.GetString(gameEnum.likedFree)=="true"){
					check_ok_like.enabled = true;
				}
				if(PlayerPrefs.GetString(gameEnum.SharedFree)=="true"){
					check_ok_share.enabled = true;
				}
				if(PlayerPrefs.GetString(gameEnum.DownloadedFree)=="true"){
					check_ok_download.enabled = true;
				}


			}
			
			// Opens the buy-coin overlay, using the same 0.5 s delay before Inminiscreen turns on.
			if(buycoins_gui.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==false)
			{
				moregamesgui.SetActive(false);
				Inbuycoinss=true;
				iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",0.65f,"time",0.5f,"delay",0.1f));
				
				iTween.FadeTo(minipack.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.5f));
				iTween.FadeTo(superpack.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.8f));
				iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1f));
				iTween.FadeTo(hugepack.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1.5f));
				iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1.5f));
				iTween.FadeTo(noads.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1.7f));
				
				StartCoroutine("sendtominscreen");
				// Marks the packs recorded in the same keys checkLocks reads; check_ok_p5 is never
				// enabled here.
				if(PlayerPrefs.GetString(gameEnum.miniPack)=="true"){
					check_ok_p1.enabled = true;
				}
				if(PlayerPrefs.GetString(gameEnum.boosterPack)=="true"){
					check_ok_p2.enabled = true;
				}
				if(PlayerPrefs.GetString(gameEnum.proPack)=="true"){
					check_ok_p3.enabled = true;
				}
				if(PlayerPrefs.GetString(gameEnum.superPack)=="true"){
					check_ok_p4.enabled = true;
				}


			}
			
			// Closing comes before the pack and reward checks, so once Inminiscreen is cleared
			// here those checks fail for this tap.
			if(home_gui.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true)
			{
				
				moregamesgui.SetActive(true);
				Inminiscreen=false;
				Inbuycoinss=false;
				Infreecoinss=false;
				iTween.FadeTo(transperent_gui.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.5f));
				
				iTween.FadeTo(like_free.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.4f));
				iTween.FadeTo(share_free.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.3f));
				iTween.FadeTo(download_free.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.2f));
				iTween.FadeTo(home_gui.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.1f));
				
				// The pack widgets vanish at once, while the free-coin widgets fade out with
				// staggered delays.
				iTween.FadeTo(minipack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(superpack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(ultrapack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(hugepack.gameObject,iTween.Hash("alpha",0,"time",0));
				iTween.FadeTo(noads.gameObject,iTween.Hash("alpha",0,"time",0f,"delay",0f));
				
				check_ok_like.enabled = false;
				check_ok_share.enabled = false;
				check_ok_download.enabled = false;
				check_ok_p1.enabled = false;
				check_ok_p2.enabled = false;
				check_ok_p3.enabled = false;
				check_ok_p4.enabled = false;
				check_ok_p5.enabled = false;
			}
			
			// A tap on any pack or on no-ads only sets onTimeclick.
			if(minipack.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Inbuycoinss==true)
			{
				onTimeclick = true;
			}
			
			if(superpack.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Inbuycoinss==true)
			{
				onTimeclick = true;
			}
			if(ultrapack.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Inbuycoinss==true)
			{
				onTimeclick = true;
			}
			
			if(hugepack.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Inbuycoinss==true)
			{
				onTimeclick = true;
			}
			if(noads.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Inbuycoinss==true)
			{
				onTimeclick = true;
			}
			// Two guards: the PlayerPrefs key stops a reward already paid, and the static flag
			// stops a second tap during the 5 s wait.
			if(PlayerPrefs.GetString(gameEnum.likedFree)!="true"){
				if(like_free.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Infreecoinss==true&&addedLikeMoney==false)
				{
					addedLikeMoney=true;
					Application.OpenURL("https://www.facebook.com/timuzsolutions");
					// givemoneyLike runs 5 s later. It is the method that writes likedFree and
					// adds the coins.
					Invoke("givemoneyLike",5f);
				}
			}
			if(PlayerPrefs.GetString(gameEnum.SharedFree)!="true"){
				// Unlike like and download, this branch opens no page; it only schedules
				// givemoneyShare after 5 s.
				if(share_free.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Infreecoinss==true&&addedShareMoney==false)
				{
					print (" ********* share n give money ");
					addedShareMoney=true;
					Invoke("givemoneyShare",5f);
				}
			}

			if(PlayerPrefs.GetString(gameEnum.DownloadedFree)!="true"){
				if(download_free.GetScreenRect().Contains(Input.mousePosition)&&Inminiscreen==true&&Infreecoinss==true&&addedDownloadMoney==false)
				{
					// Opens the store page for gameID and schedules the 2500-coin reward 3 s
					// later.
					Application.OpenURL("market://details?id=" + gameID);
					Invoke("givemoneyDownload",3f);
					addedDownloadMoney=true;
				}
			}
			
			// The arrows are read only on "UpgradePage". Taps during a 2.5 s slide are ignored, so
			// outgoingCar and incomingCar cannot be replaced mid-move.
			if(pageIs=="UpgradePage")
			{
				
				// 6 is the last CarPrices index. For example, at car 5 a tap moves to car 6, and
				// ClickedNext then disables this arrow.
				if(nextarrow.GetScreenRect().Contains(Input.mousePosition)&&PoliceCarNumber<6)
				{
					pageIs="ClickedNext";
					runnRotation=true;

					// Both cars are captured before the index changes, so outgoingCar is the car
					// that was on display.
					outgoingCar=PoliceCars[PoliceCarNumber];
					PoliceCars[PoliceCarNumber+1].SetActive(true);
					incomingCar=PoliceCars[PoliceCarNumber+1];
					
					// The index moves at once while the cars animate, so the buy and play widgets
					// below show the new car.
					PoliceCarNumber+=1;
					StartCoroutine("removeclick");

					singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
					singleShotSound.GetComponent<AudioSource>().PlayOneShot (singleShotSound.GetComponent<AudioSource>().clip);
					
					singleShotSound.GetComponent<AudioSource>().volume=1f;

					// Unowned cars show their price and the buy button and hide play. Owned cars
					// show only play.
					if(CarsBuyed[PoliceCarNumber]==0)
					{
						costbox_gui.enabled=true;
						carCost_txt.enabled=true;
						buyCar_gui.enabled=true;
						play_gui.enabled=false;
						carCost_txt.text="$"+CarPrices[PoliceCarNumber];
					}
					else{
						costbox_gui.enabled=false;
						carCost_txt.enabled=false;
						buyCar_gui.enabled=false;
						play_gui.enabled=true;
						
					}
				}
				// No index check is made here, so the enabled flag is what keeps PoliceCarNumber-1
				// from going below 0. ClickedPrev and the Show methods turn it off at car 0.
				if(prevarrow.GetScreenRect().Contains(Input.mousePosition)&&prevarrow.enabled==true&&Inminiscreen==false)
				{
					
					pageIs="ClickedPrev";
					runnRotation=true;
					outgoingCar=PoliceCars[PoliceCarNumber];
					PoliceCars[PoliceCarNumber-1].SetActive(true);
					incomingCar=PoliceCars[PoliceCarNumber-1];
					
					PoliceCarNumber-=1;
					StartCoroutine("removeclick");

					singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
					singleShotSound.GetComponent<AudioSource>().PlayOneShot (singleShotSound.GetComponent<AudioSource>().clip);
					
					singleShotSound.GetComponent<AudioSource>().volume=0.7f;

					if(CarsBuyed[PoliceCarNumber]==0)
					{
						costbox_gui.enabled=true;
						carCost_txt.enabled=true;
						buyCar_gui.enabled=true;
						play_gui.enabled=false;
						carCost_txt.text="$"+CarPrices[PoliceCarNumber];
					}
					else{
						costbox_gui.enabled=false;
						carCost_txt.enabled=false;
						buyCar_gui.enabled=false;
						play_gui.enabled=true;
						
					}
				}
			}
			
		}
		
		// Each frame moves both cars by deltaTime×2 of the remaining gap. At 60 fps that is about
		// 1/30 per frame, so after the 2.5 s before removeclick ends the slide, about 0.6% of the
		// gap is left.
		if(pageIs=="ClickedPrev")
		{
			outgoingCar.transform.position=Vector3.Lerp(outgoingCar.transform.position,dummypos2.transform.position,Time.deltaTime*2);
			incomingCar.transform.position=Vector3.Lerp(incomingCar.transform.position,dummypos3.transform.position,Time.deltaTime*2);
			
			// Reaching car 0 disables the previous arrow, which is the guard the previous handler
			// relies on.
			if(PoliceCarNumber==0)
			{
				prevarrow.enabled=false;
			}
			// Always true here, since stepping back leaves a car ahead to return to.
			if(PoliceCarNumber<=6)
			{
				nextarrow.enabled=true;
			}
		}
		
		// Mirror of the previous slide: the outgoing car goes to dummypos1 and the arrows are
		// updated for the new index.
		if(pageIs=="ClickedNext")
		{
			outgoingCar.transform.position=Vector3.Lerp(outgoingCar.transform.position,dummypos1.transform.position,Time.deltaTime*2);
			incomingCar.transform.position=Vector3.Lerp(incomingCar.transform.position,dummypos3.transform.position,Time.deltaTime*2);
			if(PoliceCarNumber>0)
			{
				prevarrow.enabled=true;
			}
			if(PoliceCarNumber==6)
			{
				nextarrow.enabled=false;
			}
			
		}
		
		
	}

	/// <summary>
	/// Adds 1000 coins, records the like key, saves, and then reloads the total from PlayerPrefs so
	/// the float matches the stored int. For example, 4200 becomes 5200 and shows "$5200".
	/// </summary>
	void givemoneyLike()
	{
		HighWayTotalCoins+=1000;
		check_ok_like.enabled = true;
		PlayerPrefs.SetString(gameEnum.likedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins=PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;

	}

	/// <summary>
	/// Same steps as givemoneyLike, for the share key and 1000 coins.
	/// </summary>
	void givemoneyShare()
	{
		HighWayTotalCoins+=1000;
		check_ok_share.enabled = true;
		PlayerPrefs.SetString(gameEnum.SharedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins=PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;

	}
	/// <summary>
	/// Same steps for the download key, with a larger reward: 2500 coins.
	/// </summary>
	void givemoneyDownload()
	{
		HighWayTotalCoins+=2500;
		check_ok_download.enabled = true;
		PlayerPrefs.SetString(gameEnum.DownloadedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins=PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;
	}
	
	/// <summary>
	/// Runs after the settings or upgrade button, or the callstore intro, clears clickNow.
	/// </summary>
	IEnumerator enablebuttons()
	{
		yield return new WaitForSeconds(0.8f);
		clickNow=true;
	}
	
	IEnumerator givefreecoins()
	{
		yield return new WaitForSeconds(2f);
		HighWayTotalCoins+=1000;
		check_ok_share.enabled = true;
		PlayerPrefs.SetString(gameEnum.SharedFree,"true");
		PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(HighWayTotalCoins.ToString()));
		PlayerPrefs.Save();
		HighWayTotalCoins=PlayerPrefs.GetInt(gameEnum.TotalCoins);
		AvailableMoney_txt.text="$"+HighWayTotalCoins;
	}
	/// <summary>
	/// Delays opening the overlay so the tap that opened it is not read as an overlay tap.
	/// </summary>
	IEnumerator sendtominscreen()
	{
		yield return new WaitForSeconds(0.5f);
		Inminiscreen=true;
	}
	
	/// <summary>
	/// Timeline of one arrow move: runnRotation turns off at 1.5 s and pageIs returns to
	/// "UpgradePage" at 2.5 s. Only then do the arrows accept taps and the per-frame lerp stop.
	/// </summary>
	IEnumerator removeclick()
	{
		yield return new WaitForSeconds(1.5f);
		runnRotation=false;
		yield return new WaitForSeconds(1f);
		pageIs="UpgradePage";
		if(PoliceCarNumber>0)
		{
		}
	}
	
	/// <summary>
	/// Public entry point that shows the upgrade page with longer delays than the callstore path.
	/// It first calls ShowupgardePageButtons, then queues its own fades and slides for the same
	/// widgets.
	/// </summary>
	public void AtfirstShowupgardePageButtons()
	{
		
		pageIs="UpgradePage";


		ShowupgardePageButtons();
		iTween.FadeTo(upgrade_btn.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",0.8f));
		iTween.FadeTo(settings_btn.gameObject,iTween.Hash("alpha",1,"time",2f,"delay",1f));
		iTween.FadeTo(availablemoney_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1.5f));
		iTween.FadeTo(AvailableMoney_txt.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2f));
		iTween.FadeTo(freecoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5f));
		iTween.FadeTo(buycoins_gui.gameObject,iTween.Hash("alpha",1,"time",1,"delay",2.5f));
		iTween.MoveTo(costbox_gui.gameObject,iTween.Hash("y",0.06,"time",2,"delay",2.5f));
		iTween.FadeTo(carCost_txt.gameObject,iTween.Hash("alpha",1,"time",2,"delay",3.5f));
		iTween.MoveTo(nextarrow.gameObject,iTween.Hash("x",0.07,"time",2,"delay",1.8f));
		iTween.MoveTo(prevarrow.gameObject,iTween.Hash("x",0.88,"time",2,"delay",1.9f));
		iTween.MoveTo(buyCar_gui.gameObject,iTween.Hash("y",0.04,"time",0,"delay",2.6f));
		iTween.MoveTo(play_gui.gameObject,iTween.Hash("y",0.04,"time",1,"delay",2.8f));
		
		// The buy widgets start disabled here; the arrow handlers turn them on when an unowned car
		// is shown.
		costbox_gui.enabled=false;
		carCost_txt.enabled=false;
		buyCar_gui.enabled=false;
		if(PoliceCarNumber==0)
		{
			prevarrow.enabled=false;
		}
	}
	
	/// <summary>
	/// The 0.5 s wait lets the play sound start before the scene changes. The target scene name is
	/// stored in Loading.levelName before the scene named "loading" is loaded.
	/// </summary>
	IEnumerator startgame()
	{
		yield return new WaitForSeconds(0.5f);
				Loading.levelName="MainGame";
				Application.LoadLevel("loading");
	}
	
	/// <summary>
	/// Setting pageIs to "UpgradePage" also ends settings mode and turns the arrows back on.
	/// </summary>
	void ShowupgardePageButtons()
	{
		print("aaasssd");
		pageIs = "UpgradePage";
		costbox_gui.gameObject.SetActive(true);
		settings_btn.gameObject.SetActive(true);
		
		carCost_txt.gameObject.SetActive(true);
		
		
		Achiev_gui.gameObject.SetActive(true);
		
		
		nextarrow.gameObject.SetActive(true);
		
		Achiev_gui.gameObject.SetActive(true);
		leader_gui.gameObject.SetActive(true);
		
		play_gui.gameObject.SetActive(true);
		
		// Final positions: the cost box at y 0.06, the arrows at x 0.07 and 0.88, and the bottom
		// buttons around y 0.04 to 0.05.
		iTween.MoveTo(costbox_gui.gameObject,iTween.Hash("y",0.06,"time",2,"delay",0.2f));
		
		iTween.FadeTo(carCost_txt.gameObject,iTween.Hash("alpha",1,"time",2,"delay",0.4f));
		
		iTween.MoveTo(nextarrow.gameObject,iTween.Hash("x",0.07,"time",2,"delay",0.4f));
		iTween.MoveTo(prevarrow.gameObject,iTween.Hash("x",0.88,"time",2,"delay",0.6f));
		iTween.MoveTo(Achiev_gui.gameObject,iTween.Hash("y",0.05,"time",1,"delay",0.4f));
		
		iTween.MoveTo(leader_gui.gameObject,iTween.Hash("y",0.05,"time",1,"delay",0.6f));
		
		iTween.MoveTo(buyCar_gui.gameObject,iTween.Hash("y",0.04,"time",0,"delay",0.6f));
		iTween.MoveTo(play_gui.gameObject,iTween.Hash("y",0.04,"time",1,"delay",0.5f));
		
		
		
		// At car 0 the previous arrow is disabled, which stops its handler from stepping to index
		// -1.
		if(PoliceCarNumber==0)
		{
			prevarrow.enabled=false;
		}
	}
	
	/// <summary>
	/// Fades in the settings widgets and slides the more-games panel up to y -0.87 over 3 s. It
	/// leaves the upgrade widgets to the caller's reset.
	/// </summary>
	void ShowSettingsPage()
	{
		
		pageIs="SettingsPage";
		iTween.FadeTo(timuzsetting_gui.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",0.5f));
		iTween.FadeTo(soundGui.gameObject,iTween.Hash("alpha",1,"time",2f,"delay",0.6f));
		
		
		iTween.MoveTo(moregamesgui.gameObject,iTween.Hash("y",-0.87f,"time",3f,"delay",0.8f));
	}
	/// <summary>
	/// This waits 11 s before setting SpeedPos to 1, then 1 s more.
	/// </summary>
	IEnumerator Showtitle(){
		yield return new WaitForSeconds(6f);

		yield return new WaitForSeconds(5f);
		SpeedPos=1f;
		yield return new WaitForSeconds(1f);
		
	}
	
}
