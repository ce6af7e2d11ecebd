/*
 * Runs the intro and the police car selection menu. Start hides every menu object and fades the
 * logo out. Invoke then chains menu after 5 seconds and menudivert 2.5 seconds after that, which
 * shows the tap-to-continue prompt. Tapping tapbg calls callmenupage, which reveals the car
 * buttons. The next button then steps PoliceCarNumber and toggles buy or play depending on
 * CarsBuyed. Car index, prices, ownership and coin totals are static, so they live beyond this
 * instance.
 */
using UnityEngine;
using System.Collections;

public class menud : MonoBehaviour {
	
	RaycastHit  hit = new RaycastHit ();

	/// <summary>
	/// Points at the most recently started instance, since Start overwrites it.
	/// </summary>
	public static menud mee;
	
	Ray ray;
	
	public GameObject logo;
	
	public GameObject menubg;
	
	public GameObject title;
	
	public GameObject taptocont;
	
	public GameObject tapbg;
	
	public GameObject upgradebtn;
	
	public GameObject settingbtn;
	
	public GameObject play;

	public GameObject buy;
	
	public GameObject nextbtn;
	
	public GameObject prevbtn;
	
	public GameObject costbox_gui;
	
	/// <summary>
	/// Indexed by PoliceCarNumber, which can reach 6, so it needs at least seven entries.
	/// </summary>
	public GameObject[] PoliceCars;
	

	public static int  PoliceCarNumber = 0 ;
	/// <summary>
	/// Price per car index, and car 0 is free.
	/// </summary>
	public static int  [] CarPrices = { 0,50000,100000,150000,205000,250000,350000 }; 
	
	/// <summary>
	/// A value of 1 marks a car as owned, and car 0 starts owned. The next button only reaches
	/// indexes 0 to 6.
	/// </summary>
	public static int [] CarsBuyed = {1,0,0,0,0,0,0,0,0,0};
	
	public static int [] RewardsToEarn = {5000,10000,5000,15000,5000};
	
	public static float TotalCoins = 0;
	
	public static int  KilledTheifs=0;

	public static float HighWayTotalCoins =0;
	
	public static int RewardAmount ;
	
	public static bool callstore = false;
	
	/// <summary>
	/// Set true when the next button switches cars and cleared 1.5 seconds later by clickremove.
	/// </summary>
	public static bool runnRotation = false;
	
	public AudioClip CarSwap;
	
	public AudioClip sirenSingle;
	
	public AudioClip carbuyorplay;
	
	public GameObject singleShotSound;
	
	private static bool addedDownloadMoney = false;
	
	
	private static bool addedShareMoney = false;
	
	private static bool addedLikeMoney = false;
	
	public static GUITexture minipack;
	
	private GUITexture superpack;
	
	private GUITexture ultrapack;
	
	private GUITexture hugepack;
	
	private GUITexture noads;
	
	private GUITexture check_ok_like;
	
	private GUITexture check_ok_share;
	
	private GUITexture check_ok_download;
	
	public GUIText AvailableMoney_txt;
	
	public GUIText carCost_txt;
	
	private GUITexture check_ok_p1;
	
	private GUITexture check_ok_p2;
	
	private GUITexture check_ok_p3;
	
	private GUITexture check_ok_p4;
	
	private GUITexture check_ok_p5;
	
	GameObject outgoingCar;
	
	GameObject incomingCar;
	
	private string gameID="com.calvivia.highway3d";
	
	 /// <summary>
	 /// Replaces gameID with the response body on success. On error, gameID keeps its built-in
	 /// value.
	 /// </summary>
	 IEnumerator getMoreGamesPhpData ()
   {
      print ("balatm Loading Data from php");
	  WWW downloader=new WWW("http://bribevia.com/apps/moregames/dg.php");   

	    yield return downloader ;	
		if(downloader.error==null)
		{
	  print ("balatm Data free cash downlo="+downloader.text);
	  gameID=downloader.text;
		}
		else
		{
		  print ("balatm error getting dggame data: "+downloader.error+ downloader.text);
		}
	}
	
	
	void Start () {
		
		mee=this;

		carControlls.TheifDied=false;
		
		runnRotation=false;
		
		tapbg.SetActive(false);
		
		taptocont.SetActive(false);
		
		menubg.SetActive(false);
		
		upgradebtn.SetActive(false);
		
		settingbtn.SetActive(false);
		
		play.SetActive(false);
		buy.SetActive(false);

		nextbtn.SetActive(false);
		
		prevbtn.SetActive(false);
		
		
		// The logo fade starts at 0.5 seconds and lasts 2.4 seconds, so it ends by about 2.9
		// seconds, well before menu runs at 5 seconds.
		Invoke ( "menu" , 5 );
		
		iTween.FadeTo (logo.gameObject , iTween.Hash ("alpha",0 , "time", 2.4f, "delay",0.5f));
		
		iTween.FadeFrom (menubg.gameObject , iTween.Hash ("alpha",0 ,"time" ,2f ,"delay",0.0001f));
		
		// The coin total is stored in PlayerPrefs as an int and widened to float here.
		HighWayTotalCoins=PlayerPrefs.GetInt (gameEnum.TotalCoins);
		
		
		AvailableMoney_txt.text="$" + HighWayTotalCoins ;
		
		// Integer division scales the fonts with screen width. At 1080 pixels wide, 1080/45 gives
		// 24 and 1080/35 gives 30, with the remainder dropped.
		AvailableMoney_txt.fontSize=Screen.width/45;
		
		carCost_txt.fontSize=(Screen.width/35);
	}
	
	void Update () {
		
		// Acts on button release, not press.
		if (Input.GetMouseButtonUp (0)) {
			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			
			if (Physics.Raycast (ray, out hit)) {
				
				if (hit.transform.name == "tapbg") {
					
					callmenupage();
				}
				
				// The < 6 guard keeps PoliceCarNumber+1 at most 6, the last index of CarPrices.
				if (hit.transform.name == "nextbtn" && PoliceCarNumber < 6) {
					
					runnRotation=true;
					
					outgoingCar=PoliceCars[PoliceCarNumber];
					
					PoliceCars[PoliceCarNumber+1].SetActive(true);
					
					incomingCar=PoliceCars[PoliceCarNumber+1];
					
					print(outgoingCar +"  numvehicle");
					// Incremented after the outgoing and incoming cars are captured, so the
					// ownership check below tests the new car. From car 0, car 1 is unowned, so
					// buy shows with "$50000".
					PoliceCarNumber++;
					// Started by name string, so the method name must stay clickremove.
					StartCoroutine("clickremove");
					singleShotSound.GetComponent<AudioSource>().clip=CarSwap;
					singleShotSound.GetComponent<AudioSource>().PlayOneShot (CarSwap);
					singleShotSound.GetComponent<AudioSource>().volume=1f;
					
					if(CarsBuyed[PoliceCarNumber]==0){
					costbox_gui.SetActive(true);
					carCost_txt.enabled=true;
					buy.SetActive(true);
					play.SetActive(false);
						
					carCost_txt.text="$" + CarPrices[PoliceCarNumber] ;
						
						
					}else{
						costbox_gui.SetActive(false);
						carCost_txt.enabled=false;
						buy.SetActive(false);
						play.SetActive(true);
					}
	
				}       

				

  
			}
		}

	}
	
	IEnumerator  clickremove()
	{
		 
		
		yield return new WaitForSeconds(1.5f);
		
		runnRotation=false;
		
		yield return new WaitForSeconds(1.0f);
		
		if(PoliceCarNumber > 0){
			
		}	
		
		
	}
	
	
	/// <summary>
	/// Called through Invoke by name. The title slides in after a 1.5 second delay, and menudivert
	/// follows 2.5 seconds after this call.
	/// </summary>
	void menu () {
		
		menubg.SetActive(true);
		
		iTween.MoveTo (title.gameObject , iTween.Hash ( "x", 0.008310318f , "time" , 0.8f , "delay" , 1.5f ));
				
		Invoke ( "menudivert" , 2.5f );
		}
		
		void menudivert(){
			
		taptocont.SetActive(true);
		
		tapbg.SetActive(true);
		
		// pingPong keeps the prompt fading in and out until it is deactivated.
		iTween.FadeFrom ( taptocont.gameObject , iTween.Hash ( "alpha" , 0 , "time", 1.2f ,
		                                                     "delay",0.25f ,"easetype" ,iTween.EaseType.linear , "looptype",iTween.LoopType.pingPong ));
	}
	
	void callmenupage()
	{
		
		taptocont.SetActive(false);
		
		tapbg.SetActive(false);
		
		menubg.SetActive(false);
		
		title.SetActive(false);
		
		upgradebtn.SetActive(true);
		
		settingbtn.SetActive(true);
		
		// Exactly one of play and buy is shown, depending on whether the current car is owned.
		play.SetActive(CarsBuyed[PoliceCarNumber]!=0);
		
		buy.SetActive(CarsBuyed[PoliceCarNumber]==0);

		nextbtn.SetActive(true);
		
		prevbtn.SetActive(true);
		
		PoliceCars[PoliceCarNumber].SetActive(true);
		
		// Requires mainmenu.mee to be set before the player taps through.
		mainmenu.mee.AtfirstShowupgardePageButtons();
		
		
	}
	
	
}
