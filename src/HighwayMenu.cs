/*
 * Runs the main menu scene of a police car game: a title sequence, a showroom where the player
 * browses, buys and picks a police car, a settings view, and overlays for free coins and paid coin
 * packs. The component sits on a camera that eases every frame toward whatever Transform CamRef
 * names, so each page is a camera target plus a set of GUITextures faded or slid in with iTween.
 * Update tests one mouse press per frame against every button's screen rect, and pageIs, clickNow,
 * Inminiscreen, Inbuycoinss and Infreecoinss decide which hits count; coroutines restore those
 * guards after fixed delays. The coin balance lives in the static HighWayTotalCoins and is written
 * to PlayerPrefs after each change, as are owned cars, claimed free rewards and bought packs.
 * Purchases are requested through GoogleIAB, and their results arrive through GoogleIABManager
 * events that Start subscribes and OnDestroy removes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start stores the running instance in the static mee. Static fields such as PoliceCarNumber,
/// callstore and HighWayTotalCoins keep their values when the scene is loaded again, so the
/// selected car and the balance carry over from a round trip through the game scene.
/// </summary>
public class HighwayMenu : MonoBehaviour
{
	/// <summary>
	/// Reference layout size in pixels. GuiTextureSizer scales each texture by the ratio of the
	/// real screen to this 1280x800 page.
	/// </summary>
	float buildTexPageWidth = 1280;
	float buildTexPageHeight = 800;
    /// <summary>
    /// Selected car index into PoliceCars, CarPrices and CarsBuyed. The arrow handlers in Update
    /// keep it within 0 to 6.
    /// </summary>
    public static int PoliceCarNumber = 0;
    bool Showtitlee;
    public GUITexture menubg;
    public GUITexture PromiseLogo;
    public GUITexture Ppcd_Title;
    public GameObject bribeviaLogo;
    public Transform CamRef;
    public GUITexture taptocontinue;
    public GUITexture taptouch;
    public GUIText AvailableMoney_txt;
    public GUIText carCost_txt;
    public Transform cam1a;
    public Transform cam2a;
    public Transform cam3a;
    public Transform cam4a;
    public Transform cam5a;
    public Transform cam6a;
    /// <summary>
    /// Set true when an arrow starts a car swap and set false by removeclick 1.5 seconds later.
    /// </summary>
    public static bool runnRotation = false;
    float SpeedPos = 1;
    float SpeedRot = 1;
    /// <summary>
    /// Holds "UpgradePage", "ClickedNext", "ClickedPrev", "SettingsPage" or "store". The arrows
    /// react only on "UpgradePage", and the end of Update animates a swap while the value is one of
    /// the two Clicked states.
    /// </summary>
    public string pageIs = "UpgradePage";
    bool removetitle;
    /// <summary>
    /// Price per car index, with car 0 free. Its seven entries cover the 0 to 6 range that the
    /// arrows allow.
    /// </summary>
    public static int[] CarPrices = { 0, 50000, 100000, 150000, 205000, 250000, 350000 };
    /// <summary>
    /// A value of 1 marks an owned car, and car 0 is owned from the start. Start only raises
    /// entries to 1, from the PlayerPrefs flags car0 through car8.
    /// </summary>
    public static int[] CarsBuyed = { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    public static int[] RewardsToEarn = { 5000, 10000, 5000, 15000, 5000 };
    public static float TotalCoins = 0.0f;
    public static int KilledTheifs = 0;
    private GUITexture upgrade_btn;
    private GUITexture settings_btn;
    private GUITexture availablemoney_gui;
    private GUITexture costbox_gui;
    private GUITexture costboxlock_gui;
    private GUITexture prevarrow;
    private GUITexture nextarrow;
    private GUITexture buyCar_gui;
    private GUITexture play_gui;
    private GUITexture timuzsetting_gui;
    private GUITexture soundGui;
    private GUITexture moregamesgui;
    private GUITexture freecoins_gui;
    private GUITexture buycoins_gui;
    public GameObject SecondCamera;
    GameObject outgoingCar;
    GameObject incomingCar;
    public Transform dummypos1;
    public Transform dummypos2;
    public Transform dummypos3;
    public GameObject[] PoliceCars;
    public static int RewardAmount;
    /// <summary>
    /// Package id appended to the store link for the download reward. getMoreGamesPhpData replaces
    /// it with the server's reply when the request succeeds.
    /// </summary>
    private string gameID = "com.integer.highwaycops";
    /// <summary>
    /// Debounce for the settings and upgrade buttons. A click clears it, and enablebuttons sets it
    /// again 0.8 seconds later.
    /// </summary>
    private bool clickNow = true;
    public AudioClip CarSwap;
    public AudioClip sirenSingle;
    public AudioClip carbuyorplay;
    public GameObject singleShotSound;
    public static HighwayMenu mee;
    private GUITexture transperent_gui;
    private GUITexture like_free;
    private GUITexture share_free;
    private GUITexture download_free;
    private GUITexture home_gui;
    private GUITexture store_title;
    public static GUITexture minipack;
    private GUITexture superpack;
    private GUITexture ultrapack;
    private GUITexture hugepack;
    private GUITexture noads;
    private GUITexture noads_buy;
    private GUITexture minipack_buy;
    private GUITexture superpack_buy;
    private GUITexture ultrapack_buy;
    private GUITexture hugepack_buy;
    private GUITexture check_ok_like;
    private GUITexture check_ok_share;
    private GUITexture check_ok_download;
    private GUITexture check_ok_p1;
    private GUITexture check_ok_p2;
    private GUITexture check_ok_p3;
    private GUITexture check_ok_p4;
    private GUITexture check_ok_p5;
    /// <summary>
    /// Set true when a purchase request goes out and set false again when purchaseSucceededEvent
    /// runs.
    /// </summary>
    bool onTimeclick;
    public GUITexture BlackBg;
    /// <summary>
    /// Coin balance as a float. It is saved as an int under gameEnum.TotalCoins after every grant
    /// or spend.
    /// </summary>
    public static float HighWayTotalCoins = 0.0f;
    /// <summary>
    /// Inbuycoinss and Infreecoinss record which overlay is open. The pack buy buttons require
    /// Inbuycoinss and the free reward buttons require Infreecoinss.
    /// </summary>
    bool Inbuycoinss, Infreecoinss, upgrade;
    /// <summary>
    /// These three static guards block a second tap on a free reward in the same session. The
    /// reward is granted 3 to 5 seconds later, and only then is its persisted flag written.
    /// </summary>
    private static bool addedDownloadMoney = false;
    private static bool addedShareMoney = false;
    private static bool addedLikeMoney = false;
    /// <summary>
    /// True while either overlay is open. sendtominscreen sets it 0.5 seconds after opening. The
    /// main buttons ignore taps while it is set, and the home button only works while it is set.
    /// </summary>
    bool Inminiscreen;
    public GameObject adfreeBtn;
    /// <summary>
    /// When true, Start skips the title sequence and opens the showroom with its buttons straight
    /// away.
    /// </summary>
    public static bool callstore = false;
    public static int showads = 0;

    /// <summary>
    /// Sets the pixel size from the reference page. On a 1920x1200 screen, a 275x48 texture becomes
    /// 1920*(275/1280)=412.5 by 1200*(48/800)=72 pixels, anchored at the inset origin.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight)
    {
        guitextureName.pixelInset =
            new Rect(0, 0,
        Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    /// <summary>
    /// Downloads a text value from a remote endpoint. On success the text becomes gameID, which the
    /// download reward uses for its store link. On error the default id stays and the error is
    /// logged.
    /// </summary>
    IEnumerator getMoreGamesPhpData()
    {
        print("devlog Loading Data from php");
        WWW downloader = new WWW("http://moregames.example/apps/moregames/dg.php");
        // Yielding the WWW suspends the coroutine until the request finishes, without blocking
        // frames.
        yield return downloader;
        if (downloader.error == null)
        {
            print("devlog Data free cash downlo=" + downloader.text);
            gameID = downloader.text;
        }
        else
        {
            print("devlog error getting dggame data: " + downloader.error + downloader.text);
        }

    }

    /// <summary>
    /// Stretches the black cover to the full screen and fades it to transparent over 0.75 seconds.
    /// Awake runs before Start, so the cover is already sized when the first frame draws.
    /// </summary>
    void Awake()
	{
		GuiTextureSizer (BlackBg, 1280, 800);	
		iTween.FadeTo (BlackBg.gameObject, iTween.Hash ("alpha", 0, "time", 0.75));
	}
    /// <summary>
    /// Loads saved progress, shows only the selected car, finds and hides every menu texture, and
    /// then runs either the title sequence or the direct store entry. The texture lookups must
    /// finish before upgardePageButtonsReset, settingPageButtonsReset and the callstore branch,
    /// because those use the found references.
    /// </summary>
    void Start()
    {
		GuiTextureSizer (taptocontinue, 275, 48);
		GuiTextureSizer (menubg, 1280, 800);
		GuiTextureSizer (PromiseLogo, 610, 234);
		GuiTextureSizer (Ppcd_Title, 1017, 351);
		
        // Keeps the device screen from dimming while the menu waits for input.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        carControlls.TheifDied = false;
        mee = this;
        runnRotation = false;

        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with $0.
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
        // Font sizes follow screen width with integer division. At 1280 wide, the money text is
        // 1280/35 = 36 and the price text is 1280/28 = 45.
        AvailableMoney_txt.fontSize = Screen.width / 35;
        carCost_txt.fontSize = Screen.width / 28;
        //unlocking the bought cars
        if (PlayerPrefs.GetString(gameEnum.car0) == "true")
        {
            CarsBuyed[0] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car1) == "true")
        {
            CarsBuyed[1] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car2) == "true")
        {
            CarsBuyed[2] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car3) == "true")
        {
            CarsBuyed[3] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car4) == "true")
        {
            CarsBuyed[4] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car5) == "true")
        {
            CarsBuyed[5] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car6) == "true")
        {
            CarsBuyed[6] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car7) == "true")
        {
            CarsBuyed[7] = 1;
        }
        if (PlayerPrefs.GetString(gameEnum.car8) == "true")
        {
            CarsBuyed[8] = 1;
        }
        // Only the selected car stays active, placed at dummypos3, which is the showroom spot that
        // car swaps slide the incoming car to.
        foreach (GameObject obj in PoliceCars)
        {
            obj.SetActive(false);
        }
        PoliceCars[PoliceCarNumber].SetActive(true);
        PoliceCars[PoliceCarNumber].transform.position = dummypos3.transform.position;
        removetitle = false;
        // Zero-time fades set the starting alphas, so the delayed fade-ins below start from a
        // known value.
        iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(menubg.gameObject, iTween.Hash("alpha", 1, "time", 0f));
        iTween.FadeTo(PromiseLogo.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(Ppcd_Title.gameObject, iTween.Hash("alpha", 0, "time", 0f));

        iTween.FadeTo(PromiseLogo.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0.2));
        // The logo fades in and springs its scale after a 0.2 second delay. Showtitle later takes
        // it out again.
        iTween.ScaleTo(PromiseLogo.gameObject, iTween.Hash("x", 0, "y", 0.1, "time", 0.5, "delay", 0.2, "easeType", "spring"));

        // Each GUITexture is found by scene object name through GUIUtils.FindAndFit. The code
        // below uses every result without a null check, so each named object has to exist in the
        // scene.
        upgrade_btn = GUIUtils.FindAndFit("upgrade_btn");
        settings_btn = GUIUtils.FindAndFit("settings_btn");
        store_title = GUIUtils.FindAndFit("Store_title");
        availablemoney_gui = GUIUtils.FindAndFit("availablemoney_gui");
        costbox_gui = GUIUtils.FindAndFit("costbox_gui");
        costboxlock_gui = GUIUtils.FindAndFit("costboxlock");
        nextarrow = GUIUtils.FindAndFit("prevarrow");
        prevarrow = GUIUtils.FindAndFit("nextarrow");
        buyCar_gui = GUIUtils.FindAndFit("buyCar_gui");
        play_gui = GUIUtils.FindAndFit("play_gui");
        freecoins_gui = GUIUtils.FindAndFit("freecoins_gui");
        buycoins_gui = GUIUtils.FindAndFit("buycoins_gui");
        transperent_gui = GUIUtils.FindAndFit("transperent_gui");
        like_free = GUIUtils.FindAndFit("like_free");
        share_free = GUIUtils.FindAndFit("share_free");
        download_free = GUIUtils.FindAndFit("download_free");
        home_gui = GUIUtils.FindAndFit("home_gui");
        noads = GUIUtils.FindAndFit("noads");
        minipack = GUIUtils.FindAndFit("minipack");
        superpack = GUIUtils.FindAndFit("superpack");
        ultrapack = GUIUtils.FindAndFit("ultrapack");
        hugepack = GUIUtils.FindAndFit("hugepack");
        noads_buy = GUIUtils.FindAndFit("noads_buy");
        minipack_buy = GUIUtils.FindAndFit("minipack_buy");
        superpack_buy = GUIUtils.FindAndFit("superpack_buy");
        ultrapack_buy = GUIUtils.FindAndFit("ultrapack_buy");
        hugepack_buy = GUIUtils.FindAndFit("hugepack_buy");
        timuzsetting_gui = GUIUtils.FindAndFit("timuzsetting_gui");
        soundGui = GUIUtils.FindAndFit("soundGui");
        moregamesgui = GUIUtils.FindAndFit("More-games");
        check_ok_like = GUIUtils.FindAndFit("check_ok_like");
        check_ok_share = GUIUtils.FindAndFit("check_ok_share");
        check_ok_download = GUIUtils.FindAndFit("check_ok_download");
        check_ok_p1 = GUIUtils.FindAndFit("check_ok_p1");
        check_ok_p2 = GUIUtils.FindAndFit("check_ok_p2");
        check_ok_p3 = GUIUtils.FindAndFit("check_ok_p3");
        check_ok_p4 = GUIUtils.FindAndFit("check_ok_p4");
        check_ok_p5 = GUIUtils.FindAndFit("check_ok_p5");
        // Check marks stay hidden until an overlay opens and shows the ones whose rewards are
        // recorded.
        check_ok_like.enabled = false;
        check_ok_share.enabled = false;
        check_ok_download.enabled = false;
        check_ok_p1.enabled = false;
        check_ok_p2.enabled = false;
        check_ok_p3.enabled = false;
        check_ok_p4.enabled = false;
        check_ok_p5.enabled = false;
        // These textures go transparent but stay active. Their screen rects still register hits,
        // which is why every button test in Update also checks a state flag or an alpha value.
        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(like_free.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(share_free.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(download_free.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(noads_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(minipack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(superpack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(ultrapack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(hugepack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(store_title.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        // Parks the showroom widgets off-screen and makes the settings widgets transparent.
        // ShowupgardePageButtons and ShowSettingsPage animate them back in.
        upgardePageButtonsReset();
        settingPageButtonsReset();

        // Direct store entry: no title and no tap prompt. The camera goes to the showroom target
        // and the HUD fades in on staggered delays from 0.8 to 2.5 seconds.
        if (callstore)
        {
            CamRef = cam4a;
            PromiseLogo.gameObject.SetActive(false);
            iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", 0.5));
            menubg.gameObject.SetActive(false);
            iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.8));
            iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 1.5));
            iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2));
            iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5));

            singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
            singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
            singleShotSound.GetComponent<AudioSource>().volume = 0.4f;
            // Blocks the settings and upgrade buttons for 0.8 seconds while the entry animation
            // plays.
            clickNow = false;
            StartCoroutine("enablebuttons");
            iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5));
            iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5));
            settingPageButtonsReset();
            ShowupgardePageButtons();
            CamRef = cam4a;
        }
        else
        {
            // Normal entry: Showtitle plays the logo and title, then sets removetitle so the tap
            // prompt starts working.
            StartCoroutine("Showtitle");
        }
        string base64EncodedPublicKey =
"YOUR_BASE64_ENCODED_PUBLIC_KEY";
        onTimeclick = false;
        string[] skus = { "com.norvatec.prisonerpolicechasedown.noads", "com.norvatec.prisonerpolicechasedown.40kcash", "com.norvatec.prisonerpolicechasedown.80kcash", "com.norvatec.prisonerpolicechasedown.300kcash", "com.norvatec.prisonerpolicechasedown.650kcash" };
        // These static events call back into this instance. OnDestroy removes both handlers so
        // they are not called on a destroyed menu.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;

        // Fetches the download target id in the background. Until the fetch finishes, the default
        // gameID is used.
        StartCoroutine("getMoreGamesPhpData");

        PromiseAdsManager.Instance.ShowAd(GameState.MENU);
        print("add come");

    }

    /// <summary>
    /// Unsubscribes the handlers added in Start, so the static events keep no reference to this
    /// destroyed component.
    /// </summary>
    void OnDestroy()
    {
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
    }

    /// <summary>
    /// Grants the product that just finished buying. Each coin pack adds its amount to the balance,
    /// saves it, stores its pack flag, shows its check mark and deactivates its card. For example,
    /// a 40kcash purchase on a $12000 balance leaves $52000. The no-ads product only stores "NoAds"
    /// and shows check_ok_p5. checkLocks then hides any other pack card whose flag is already set.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        onTimeclick = false;
        // Separate ifs test the productId, but at most one of them can match any given id.
        if (purchase.productId == "com.norvatec.prisonerpolicechasedown.noads")
        {
            Debug.Log("called no adds");

            // give noads product here      
            PlayerPrefs.SetString("NoAds", "true");
            check_ok_p5.enabled = true;
            noads.gameObject.SetActive(false);
        }
        if (purchase.productId == "com.norvatec.prisonerpolicechasedown.40kcash")
        {
            // and give coins product here
            HighWayTotalCoins += 40000;
            // The float balance is converted to an int through its string form and read back, so
            // the static field holds exactly the value that was stored.
            PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
            PlayerPrefs.SetString(gameEnum.miniPack, "true");
            check_ok_p1.enabled = true;
            minipack.gameObject.SetActive(false);
        }
        if (purchase.productId == "com.norvatec.prisonerpolicechasedown.80kcash")
        {
            // and give coins product here
            HighWayTotalCoins += 80000;
            PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
            PlayerPrefs.SetString(gameEnum.boosterPack, "true");
            check_ok_p2.enabled = true;
            superpack.gameObject.SetActive(false);
        }
        if (purchase.productId == "com.norvatec.prisonerpolicechasedown.300kcash")
        {
            // and give coins product here
            HighWayTotalCoins += 300000;
            PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
            PlayerPrefs.SetString(gameEnum.proPack, "true");
            check_ok_p3.enabled = true;
            ultrapack.gameObject.SetActive(false);
        }
        if (purchase.productId == "com.norvatec.prisonerpolicechasedown.650kcash")
        {
            // and give coins product here
            HighWayTotalCoins += 650000;
            PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
            PlayerPrefs.SetString(gameEnum.superPack, "true");
            check_ok_p4.enabled = true;
            hugepack.gameObject.SetActive(false);
        }
        // Re-applies every persisted pack flag to the cards after the new grant.
        checkLocks();
    }

    /// <summary>
    /// Deactivates each coin pack card whose PlayerPrefs flag is "true". The no-ads card is not
    /// handled here; the purchase handlers deactivate it directly.
    /// </summary>
    void checkLocks()
    {
        if (PlayerPrefs.GetString(gameEnum.miniPack) == "true")
        {
            minipack.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString(gameEnum.boosterPack) == "true")
        {
            superpack.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString(gameEnum.proPack) == "true")
        {
            ultrapack.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString(gameEnum.superPack) == "true")
        {
            hugepack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies every purchase in the returned list with the same grants as purchaseSucceededEvent,
    /// but without showing check marks. Each listed purchase adds its coins when this runs, so a
    /// product listed twice adds its amount twice.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        foreach (
            GooglePurchase purchase in purchases)
        {

            if (purchase.productId == "com.norvatec.prisonerpolicechasedown.noads")
            {
                // give noads product here      
                PlayerPrefs.SetString("NoAds", "true");
                noads.gameObject.SetActive(false);
            }
            if (purchase.productId == "com.norvatec.prisonerpolicechasedown.40kcash")
            {
                // and give coins product here
                HighWayTotalCoins += 40000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
                PlayerPrefs.SetString(gameEnum.miniPack, "true");
                minipack.gameObject.SetActive(false);
            }
            if (purchase.productId == "com.norvatec.prisonerpolicechasedown.80kcash")
            {
                // and give coins product here
                HighWayTotalCoins += 80000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
                PlayerPrefs.SetString(gameEnum.boosterPack, "true");
                superpack.gameObject.SetActive(false);
            }
            if (purchase.productId == "com.norvatec.prisonerpolicechasedown.300kcash")
            {
                // and give coins product here
                HighWayTotalCoins += 300000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
                PlayerPrefs.SetString(gameEnum.proPack, "true");
                ultrapack.gameObject.SetActive(false);
            }
            if (purchase.productId == "com.norvatec.prisonerpolicechasedown.650kcash")
            {
                // and give coins product here
                HighWayTotalCoins += 650000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
                PlayerPrefs.SetString(gameEnum.superPack, "true");
                hugepack.gameObject.SetActive(false);
            }
        }
        checkLocks();
    }


    /// <summary>
    /// GUITexture positions are in viewport units from 0 to 1. Moving y to -1, or x to -2 or 2,
    /// with zero time puts these widgets off-screen at once.
    /// </summary>
    void upgardePageButtonsReset()
    {
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 0, "time", 0f));

        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", -1, "time", 0f));
        iTween.MoveTo(costboxlock_gui.gameObject, iTween.Hash("y", -1, "time", 0f));
        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", -2, "time", 0f));
        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", 2, "time", 0f));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", -1, "time", 0f));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("y", -1, "time", 0f));
    }

    /// <summary>
    /// Makes the settings page textures transparent immediately. ShowSettingsPage fades them back
    /// in.
    /// </summary>
    void settingPageButtonsReset()
    {
        iTween.FadeTo(timuzsetting_gui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(soundGui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
        iTween.FadeTo(moregamesgui.gameObject, iTween.Hash("alpha", 0, "time", 0f));
    }

    /// <summary>
    /// Each frame, this eases the camera toward CamRef and handles at most one new mouse press
    /// across all pages. It then keeps sliding the outgoing and incoming cars while a swap is
    /// running.
    /// </summary>
    void Update()
    {

        // The interpolation fraction is deltaTime times the speed. At 60 fps that is about 1/60,
        // so the camera closes roughly 1.7% of the remaining gap each frame and slows as it nears
        // the target.
        transform.position = Vector3.Lerp(transform.position, CamRef.position, Time.deltaTime * SpeedPos);
        transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.rotation, Time.deltaTime * SpeedRot);
        // When camfollow.AssigingTask is false, camfollow.comingfrmgame is true and car 0 is
        // selected, the price and buy widgets are disabled again on every frame.
        if (!camfollow.AssigingTask)
        {
            if (camfollow.comingfrmgame && PoliceCarNumber == 0)
            {
                costbox_gui.enabled = false;
                costboxlock_gui.enabled = false;
                carCost_txt.enabled = false;
                buyCar_gui.enabled = false;
            }
        }

        // The same press is tested against every button below in order. If several rects overlap,
        // more than one branch can run for a single press.
        if (Input.GetMouseButtonDown(0))
        {
            // The prompt only works after Showtitle has set removetitle, when the scene was not
            // entered through the store, and while the prompt object is still active. Deactivating
            // that object makes this a one-time transition.
            if (removetitle && !callstore && taptocontinue.gameObject.activeSelf)
            {
                if (taptouch.GetScreenRect().Contains(Input.mousePosition))
                {
                    pageIs = "UpgradePage";
                    taptouch.gameObject.SetActive(false);
                    CamRef = cam4a;
                    taptocontinue.gameObject.SetActive(false);
                    Ppcd_Title.gameObject.SetActive(false);

                    iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", 0.1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                    iTween.FadeTo(menubg.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    AtfirstShowupgardePageButtons();
                    upgrade = true;
                }
            }

            // Moves the camera to the settings view and pulls the showroom widgets off-screen.
            // clickNow stops repeated taps for 0.8 seconds.
            if (settings_btn.GetScreenRect().Contains(Input.mousePosition) && clickNow && !Inminiscreen)
            {
                iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.3f));


                clickNow = false;
                StartCoroutine("enablebuttons");

                CamRef = cam6a;

                singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
                singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
                singleShotSound.GetComponent<AudioSource>().volume = 0.4f;

                upgardePageButtonsReset();

                ShowSettingsPage();
            }
            // Passes the tap to PromiseAdsManager.ShowMoreGamesNew. The object is deactivated
            // while an overlay is open.
            if (moregamesgui.GetScreenRect().Contains(Input.mousePosition) && moregamesgui.enabled && !Inminiscreen)
            {
                PromiseAdsManager.Instance.ShowMoreGamesNew();
            }

            // Returns to the showroom view. It re-enables this object's Camera and deactivates
            // SecondCamera before the widgets slide back in.
            if (upgrade_btn.GetScreenRect().Contains(Input.mousePosition) && clickNow && !Inminiscreen)
            {
                iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.3f));


                clickNow = false;
                StartCoroutine("enablebuttons");

                CamRef = cam4a;

                singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
                singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
                singleShotSound.GetComponent<AudioSource>().volume = 0.4f;

                GetComponent<Camera>().enabled = true;
                SecondCamera.gameObject.SetActive(false);
                settingPageButtonsReset();

                ShowupgardePageButtons();

            }


            // Plays the confirm sound, then loads the game through startgame after 0.5 seconds.
            // play_gui is disabled while the shown car is not owned, so this branch only runs for
            // owned cars.
            if (play_gui.GetScreenRect().Contains(Input.mousePosition) && play_gui.enabled && !Inminiscreen)
            {
                iTween.FadeTo(play_gui.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(play_gui.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.3f));
                print("clicked to play");

                singleShotSound.GetComponent<AudioSource>().clip = carbuyorplay;
                singleShotSound.GetComponent<AudioSource>().PlayOneShot(carbuyorplay);
                singleShotSound.GetComponent<AudioSource>().volume = 1.0f;

                StartCoroutine("startgame");
                print("clicked to play 1");
            }
            // The purchase only goes through when the price is no more than the balance. For
            // example, car 2 costs 100000, so a balance of 120000 drops to 20000 and car 2 is
            // marked owned. With a lower balance nothing happens apart from the button flash.
            if (buyCar_gui.GetScreenRect().Contains(Input.mousePosition) && buyCar_gui.enabled && !Inminiscreen)
            {
                iTween.FadeTo(buyCar_gui.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(buyCar_gui.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.3f));
                if (CarPrices[PoliceCarNumber] <= HighWayTotalCoins)
                {
                    HighWayTotalCoins = HighWayTotalCoins - CarPrices[PoliceCarNumber];
                    AvailableMoney_txt.text = "$" + HighWayTotalCoins;
                    PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
                    PlayerPrefs.Save();
                    CarsBuyed[PoliceCarNumber] = 1;
                    // A bought car shows the play button in place of the price box and buy button.
                    costbox_gui.enabled = false;
                    costboxlock_gui.enabled = false;
                    carCost_txt.enabled = false;
                    buyCar_gui.enabled = false;
                    play_gui.enabled = true;
                    // The per-car flag written here is what Start reads on the next menu load to
                    // restore ownership.
                    if (PoliceCarNumber == 0)
                    {
                        PlayerPrefs.SetString(gameEnum.car0, "true");
                        print("buyed 1 car");
                    }
                    if (PoliceCarNumber == 1)
                    {
                        PlayerPrefs.SetString(gameEnum.car1, "true");
                        print("buyed 2 car");
                    }
                    if (PoliceCarNumber == 2)
                    {
                        PlayerPrefs.SetString(gameEnum.car2, "true");
                        print("buyed 3 car");
                    }
                    if (PoliceCarNumber == 3)
                    {
                        PlayerPrefs.SetString(gameEnum.car3, "true");
                        print("buyed 4 car");
                    }
                    if (PoliceCarNumber == 4)
                    {
                        PlayerPrefs.SetString(gameEnum.car4, "true");
                    }
                    if (PoliceCarNumber == 5)
                    {
                        PlayerPrefs.SetString(gameEnum.car5, "true");
                    }
                    if (PoliceCarNumber == 6)
                    {
                        PlayerPrefs.SetString(gameEnum.car6, "true");
                    }
                    if (PoliceCarNumber == 7)
                    {
                        PlayerPrefs.SetString(gameEnum.car7, "true");
                    }
                    if (PoliceCarNumber == 8)
                    {
                        PlayerPrefs.SetString(gameEnum.car8, "true");
                    }
                }
            }

            // Opens the free coins overlay and hides more games. Each check mark mirrors its
            // persisted claim flag, so rewards claimed earlier show as done.
            if (freecoins_gui.GetScreenRect().Contains(Input.mousePosition) && !Inminiscreen)
            {
                moregamesgui.gameObject.SetActive(false);
                Infreecoinss = true;
                iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", 0.65f, "time", 0.5f, "delay", 0.1f));
                iTween.FadeTo(like_free.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));
                iTween.FadeTo(share_free.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.8f));
                iTween.FadeTo(download_free.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1f));
                iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.5f));
                // Inminiscreen only becomes true after 0.5 seconds. Until then the overlay's own
                // buttons ignore taps, and the main buttons stay live.
                StartCoroutine("sendtominscreen");
                check_ok_like.enabled = PlayerPrefs.GetString(gameEnum.likedFree) == "true";
                check_ok_share.enabled = PlayerPrefs.GetString(gameEnum.SharedFree) == "true";
                check_ok_download.enabled = PlayerPrefs.GetString(gameEnum.DownloadedFree) == "true";
            }

            if (buycoins_gui.GetScreenRect().Contains(Input.mousePosition) && !Inminiscreen)
            {
                // The store opens only while its button is fully opaque. The press flash fades it
                // to 0.1 and back over about 0.5 seconds, so taps during the flash are ignored.
                if (buycoins_gui.color.a == 1)
                {
                    Debug.Log("store " + pageIs);

                    iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                    iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.3f));
                    moregamesgui.gameObject.SetActive(false);
                    Inbuycoinss = true;
                    iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", 0.65, "time", 0.5f, "delay", 0.1f));
                    iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));
                    iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.6f));
                    iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.7f));
                    iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.8f));
                    iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.9f));
                    iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.0f));
                    iTween.FadeTo(noads_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.7f));
                    iTween.FadeTo(minipack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.85f));
                    iTween.FadeTo(superpack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.95f));
                    iTween.FadeTo(ultrapack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.05f));
                    iTween.FadeTo(hugepack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 1.2f));
                    iTween.FadeTo(store_title.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.1f));
                    // Setting pageIs to "store" also stops the showroom arrows from reacting while
                    // the store is open.
                    pageIs = "store";
                    StartCoroutine("sendtominscreen");
                    if (PlayerPrefs.GetString(gameEnum.miniPack) == "true")
                    {
                        check_ok_p1.enabled = true;
                    }
                    if (PlayerPrefs.GetString(gameEnum.boosterPack) == "true")
                    {
                        check_ok_p2.enabled = true;
                    }
                    if (PlayerPrefs.GetString(gameEnum.proPack) == "true")
                    {
                        check_ok_p3.enabled = true;
                    }
                    if (PlayerPrefs.GetString(gameEnum.superPack) == "true")
                    {
                        check_ok_p4.enabled = true;
                    }
                    // A missing NoAds key reads as "false", so the check mark stays hidden until a
                    // no-ads purchase is recorded.
                    if (PlayerPrefs.GetString("NoAds", "false") == "true")
                    {
                        check_ok_p5.enabled = true;
                    }
                }
            }

            // Closes whichever overlay is open. Home counts only at full opacity, which is reached
            // a second or more after the overlay opens. It clears all three overlay flags, hides
            // every store and free coins texture, restores more games and returns pageIs to the
            // showroom.
            if (home_gui.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen)
            {
                if (home_gui.color.a == 1)
                {
                    Debug.Log("aa");
                    pageIs = "UpgradePage";
                    moregamesgui.gameObject.SetActive(true);
                    Inminiscreen = false;
                    Inbuycoinss = false;
                    Infreecoinss = false;
                    iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.5f));
                    iTween.FadeTo(like_free.gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.4f));
                    iTween.FadeTo(share_free.gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.3f));
                    iTween.FadeTo(download_free.gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.2f));
                    iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 0, "time", 0.2f, "delay", 0.1f));
                    iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", 0, "time", 0f, "delay", 0f));
                    iTween.FadeTo(noads_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(minipack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(superpack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(ultrapack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(hugepack_buy.gameObject, iTween.Hash("alpha", 0, "time", 0f));
                    iTween.FadeTo(store_title.gameObject, iTween.Hash("alpha", 0, "time", 0f));

                    check_ok_like.enabled = false;
                    check_ok_share.enabled = false;
                    check_ok_download.enabled = false;
                    check_ok_p1.enabled = false;
                    check_ok_p2.enabled = false;
                    check_ok_p3.enabled = false;
                    check_ok_p4.enabled = false;
                    check_ok_p5.enabled = false;
                }
            }

            /////.........cheking inapp................/
            if (minipack_buy.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
            {
                iTween.FadeTo(minipack_buy.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(minipack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.2f));

                // Sends the purchase request. Coins are granted only when purchaseSucceededEvent
                // fires for this product id; the payload string is passed through unchanged.
                GoogleIAB.purchaseProduct("com.norvatec.prisonerpolicechasedown.40kcash", "payload that gets stored and returned");
                onTimeclick = true;
            }

            if (superpack_buy.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
            {
                iTween.FadeTo(superpack_buy.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(superpack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.2f));

                GoogleIAB.purchaseProduct("com.norvatec.prisonerpolicechasedown.80kcash", "payload that gets stored and returned");
                onTimeclick = true;
            }

            if (ultrapack_buy.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
            {
                iTween.FadeTo(ultrapack_buy.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(ultrapack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.2f));

                GoogleIAB.purchaseProduct("com.norvatec.prisonerpolicechasedown.300kcash", "payload that gets stored and returned");

                onTimeclick = true;
            }

            if (hugepack_buy.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
            {
                iTween.FadeTo(hugepack_buy.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(hugepack_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.2f));

                GoogleIAB.purchaseProduct("com.norvatec.prisonerpolicechasedown.650kcash", "payload that gets stored and returned");
                onTimeclick = true;
            }

            if (noads_buy.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
            {
                Debug.Log("noads clicked");

                iTween.FadeTo(noads_buy.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.1f));
                iTween.FadeTo(noads_buy.gameObject, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.2f));

                GoogleIAB.purchaseProduct("com.norvatec.prisonerpolicechasedown.noads", "payload that gets stored and returned");

                onTimeclick = true;
            }

            // A reward stays available until its PlayerPrefs flag is "true". The static guard
            // blocks repeat taps during the Invoke delay, before that flag is written.
            if (PlayerPrefs.GetString(gameEnum.likedFree) != "true")
            {
                if (like_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Infreecoinss && !addedLikeMoney)
                {
                    addedLikeMoney = true;
                    // Opens the page in the browser and grants 1000 coins 5 seconds later through
                    // givemoneyLike.
                    Application.OpenURL("https://www.facebook.com/examplegamestudio");
                    Invoke("givemoneyLike", 5);
                }
            }

            if (PlayerPrefs.GetString(gameEnum.SharedFree) != "true")
            {
                if (share_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Infreecoinss && !addedShareMoney)
                {
                    print(" ********* share n give money ");

                    addedShareMoney = true;
                    // Opens no page. It only schedules the 1000 coin grant for 5 seconds later.
                    Invoke("givemoneyShare", 5);
                }
            }

            if (PlayerPrefs.GetString(gameEnum.DownloadedFree) != "true")
            {
                if (download_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Infreecoinss && !addedDownloadMoney)
                {
                    // Builds a store link from gameID and grants 2500 coins 3 seconds later
                    // through givemoneyDownload.
                    Application.OpenURL("market://details?id=" + gameID);
                    Invoke("givemoneyDownload", 3);
                    addedDownloadMoney = true;
                }
            }
            // Arrows only react on the showroom page. pageIs leaves "UpgradePage" for 2.5 seconds
            // during a swap, which stops a second swap from starting mid-slide.
            if (pageIs == "UpgradePage")
            {
                // The index is bounded below 6 before incrementing, so 5 becomes 6 and the
                // PoliceCars[PoliceCarNumber + 1] lookup stays within the seven priced cars.
                if (nextarrow.GetScreenRect().Contains(Input.mousePosition) && PoliceCarNumber < 6)
                {
                    iTween.FadeTo(nextarrow.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.05f));
                    iTween.FadeTo(nextarrow.gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2f));
                    pageIs = "ClickedNext";
                    runnRotation = true;
                    // The outgoing car stays active and is slid to dummypos1. The incoming car is
                    // activated, and the swap is animated by the ClickedNext block at the end of
                    // Update.
                    outgoingCar = PoliceCars[PoliceCarNumber];

                    PoliceCars[PoliceCarNumber + 1].SetActive(true);
                    incomingCar = PoliceCars[PoliceCarNumber + 1];
                    PoliceCarNumber = PoliceCarNumber + 1;

                    // removeclick ends the rotation flag after 1.5 seconds and reopens the
                    // showroom after 2.5 seconds.
                    StartCoroutine("removeclick");
                    singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
                    singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
                    singleShotSound.GetComponent<AudioSource>().volume = 1.0f;
                    // An unowned car shows its price box, lock and buy button and disables play.
                    // An owned car shows only play.
                    if (CarsBuyed[PoliceCarNumber] == 0)
                    {
                        costbox_gui.enabled = true;
                        costboxlock_gui.enabled = true;
                        carCost_txt.enabled = true;
                        buyCar_gui.enabled = true;
                        play_gui.enabled = false;
                        carCost_txt.text = "$" + CarPrices[PoliceCarNumber];
                    }
                    else
                    {
                        costbox_gui.enabled = false;
                        costboxlock_gui.enabled = false;
                        carCost_txt.enabled = false;
                        buyCar_gui.enabled = false;
                        play_gui.enabled = true;
                    }

                }
                // The only lower bound here is prevarrow.enabled, which is cleared whenever the
                // index reaches 0. That keeps PoliceCarNumber - 1 from going negative.
                if (prevarrow.GetScreenRect().Contains(Input.mousePosition) && prevarrow.enabled && !Inminiscreen)
                {
                    iTween.FadeTo(prevarrow.gameObject, iTween.Hash("alpha", 0.1f, "time", 0.05f));
                    iTween.FadeTo(prevarrow.gameObject, iTween.Hash("alpha", 1, "time", 0.1f, "delay", 0.2f));

                    pageIs = "ClickedPrev";
                    runnRotation = true;
                    outgoingCar = PoliceCars[PoliceCarNumber];

                    PoliceCars[PoliceCarNumber - 1].SetActive(true);
                    incomingCar = PoliceCars[PoliceCarNumber - 1];
                    PoliceCarNumber = PoliceCarNumber - 1;

                    StartCoroutine("removeclick");

                    singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
                    singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
                    singleShotSound.GetComponent<AudioSource>().volume = 0.7f;
                    if (CarsBuyed[PoliceCarNumber] == 0)
                    {
                        costbox_gui.enabled = true;
                        costboxlock_gui.enabled = true;
                        carCost_txt.enabled = true;
                        buyCar_gui.enabled = true;
                        play_gui.enabled = false;
                        carCost_txt.text = "$" + CarPrices[PoliceCarNumber];
                    }
                    else
                    {
                        costbox_gui.enabled = false;
                        costboxlock_gui.enabled = false;
                        carCost_txt.enabled = false;
                        buyCar_gui.enabled = false;
                        play_gui.enabled = true;
                    }
                }
            }
        }
        // While a swap runs, the moves are issued again every frame until removeclick sets the
        // page back after 2.5 seconds. Each move targets a 3 second slide, the outgoing car to
        // dummypos2 and the incoming car to dummypos3.
        if (pageIs == "ClickedPrev")
        {
            iTween.MoveTo(outgoingCar, iTween.Hash("x", dummypos2.transform.position.x, "y", dummypos2.transform.position.y, "z", dummypos2.transform.position.z, "time", 3));
            iTween.MoveTo(incomingCar, iTween.Hash("x", dummypos3.transform.position.x, "y", dummypos3.transform.position.y, "z", dummypos3.transform.position.z, "time", 3));
            // After stepping back, the previous arrow turns off at the first car and the next
            // arrow is available again.
            if (PoliceCarNumber == 0)
            {
                prevarrow.enabled = false;
            }
            if (PoliceCarNumber <= 6)
            {
                nextarrow.enabled = true;
            }
        }

        // Stepping forward sends the outgoing car to dummypos1. The next arrow turns off at index
        // 6, the last priced car.
        if (pageIs == "ClickedNext")
        {
            iTween.MoveTo(outgoingCar, iTween.Hash("x", dummypos1.transform.position.x, "y", dummypos1.transform.position.y, "z", dummypos1.transform.position.z, "time", 3));
            iTween.MoveTo(incomingCar, iTween.Hash("x", dummypos3.transform.position.x, "y", dummypos3.transform.position.y, "z", dummypos3.transform.position.z, "time", 3));
            if (PoliceCarNumber > 0)
            {
                prevarrow.enabled = true;
            }
            if (PoliceCarNumber == 6)
            {
                nextarrow.enabled = false;
            }
        }
    }

    /// <summary>
    /// Grants 1000 coins, marks the like reward claimed and persists both, then refreshes the
    /// balance text. The saved flag removes the reward from later sessions.
    /// </summary>
    void givemoneyLike()
    {
        HighWayTotalCoins += 1000;

        check_ok_like.enabled = true;
        PlayerPrefs.SetString(gameEnum.likedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }

    /// <summary>
    /// Same grant and persistence as givemoneyLike, recorded under the share flag.
    /// </summary>
    void givemoneyShare()
    {
        HighWayTotalCoins += 1000;

        check_ok_share.enabled = true;
        PlayerPrefs.SetString(gameEnum.SharedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }

    /// <summary>
    /// Grants 2500 coins and records the download flag. The balance is round-tripped through
    /// PlayerPrefs like the other grants.
    /// </summary>
    void givemoneyDownload()
    {
        HighWayTotalCoins += 2500;

        check_ok_download.enabled = true;
        PlayerPrefs.SetString(gameEnum.DownloadedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }

    /// <summary>
    /// Restores clickNow 0.8 seconds after a settings or upgrade tap, ending that debounce.
    /// </summary>
    IEnumerator enablebuttons()
    {
        yield return new WaitForSeconds(0.8f);
        clickNow = true;
    }

    /// <summary>
    /// Performs the same share grant as givemoneyShare, after a 2 second wait.
    /// </summary>
    IEnumerator givefreecoins() //this is to sharemoney
    {
        yield return new WaitForSeconds(2f);
        HighWayTotalCoins += 1000;

        check_ok_share.enabled = true;
        PlayerPrefs.SetString(gameEnum.SharedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }
    /// <summary>
    /// Arms the overlay's buttons half a second after it opens. This keeps the opening tap from
    /// also hitting a button inside the overlay.
    /// </summary>
    IEnumerator sendtominscreen()
    {
        yield return new WaitForSeconds(0.5f);
        Inminiscreen = true;
    }
    /// <summary>
    /// Swap timeline: runnRotation goes false at 1.5 seconds, and the arrows work again at 2.5
    /// seconds once pageIs returns to "UpgradePage".
    /// </summary>
    IEnumerator removeclick()
    {
        yield return new WaitForSeconds(1.5f);
        runnRotation = false;
        yield return new WaitForSeconds(1.0f);
        pageIs = "UpgradePage";
    }
    /// <summary>
    /// First showroom entry after the title tap. The HUD fades in on delays from 1 to 2.5 seconds,
    /// and the price box slides in after 2.5 seconds with its text at 3.5 seconds. The price
    /// widgets start disabled; an arrow enables them when it lands on an unowned car.
    /// </summary>
    void AtfirstShowupgardePageButtons()
    {
        pageIs = "UpgradePage";
        ShowupgardePageButtons();
        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1));
        iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1));
        iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1.5));
        iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1.8));
        iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2));
        iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5));
        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("x", 0.39f, "y", 0.06f, "time", 2, "delay", 2.5));
        iTween.MoveTo(costboxlock_gui.gameObject, iTween.Hash("x", 0.415f, "y", 0.11f, "time", 2, "delay", 2.5));
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 3.5));


        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", 0.07, "time", 2, "delay", 1.8));

        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", 0.88, "time", 2, "delay", 1.9));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", 0.1, "time", 0, "delay", 2.6));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("x", 0.70f, "y", 0.09, "time", 1, "delay", 2.8));
        costbox_gui.enabled = false;
        costboxlock_gui.enabled = false;
        carCost_txt.enabled = false;
        buyCar_gui.enabled = false;
        // With the first car selected there is nothing before it, so the previous arrow is
        // disabled.
        if (PoliceCarNumber == 0)
        {
            prevarrow.enabled = false;
        }

    }
    /// <summary>
    /// Waits 0.5 seconds so the play sound and button flash are seen. It then stores the target
    /// level name on Loading and loads the Loading scene.
    /// </summary>
    IEnumerator startgame()
    {
        yield return new WaitForSeconds(0.5f);
        Loading.levelName = "MainGame";
        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// Slides the showroom widgets back from their parked positions with short delays and sets
    /// pageIs so the arrows work again.
    /// </summary>
    void ShowupgardePageButtons()
    {
        pageIs = "UpgradePage";
        print("aaasssd");
        iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.1));
        iTween.MoveTo(settings_btn.gameObject, iTween.Hash("x", 0.06, "time", 1, "delay", 0.2));
        iTween.MoveTo(upgrade_btn.gameObject, iTween.Hash("x", 0.37, "time", 1, "delay", 0.2));
        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", 0.06, "time", 2, "delay", 0.2));
        iTween.MoveTo(costboxlock_gui.gameObject, iTween.Hash("y", 0.11, "time", 2, "delay", 2.5));
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 0.4));
        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", 0.07, "time", 2, "delay", 0.4));

        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", 0.88, "time", 2, "delay", 0.6));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", 0.06, "time", 0, "delay", 0.6));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("x", 0.70, "y", 0.09, "time", 1, "delay", 0.5));
        // An owned car, shown by play_gui being enabled, never shows the buy button alongside
        // play.
        if (play_gui.enabled)
        {
            buyCar_gui.enabled = false;
        }
        if (PoliceCarNumber == 0)
        {
            prevarrow.enabled = false;
        }
    }
    /// <summary>
    /// Switches pageIs to the settings page, which disables the arrows, and fades in the settings
    /// textures.
    /// </summary>
    void ShowSettingsPage()
    {
        pageIs = "SettingsPage";
        iTween.FadeTo(timuzsetting_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.5));

        iTween.FadeTo(soundGui.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 0.6));
        iTween.FadeTo(moregamesgui.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 0.6));
    }

    /// <summary>
    /// Title timeline from Start: after 1.5 seconds the logo fades out and the title springs in.
    /// One second later the logo is deactivated and the tap prompt starts pulsing with a ping-pong
    /// fade. One more second later removetitle lets Update accept the tap, 3.5 seconds after Start.
    /// </summary>
    IEnumerator Showtitle()
    {
        yield return new WaitForSeconds(1.5f);
        iTween.FadeTo(PromiseLogo.gameObject, iTween.Hash("alpha", 0, "time", 0.2, "delay", 0));
        iTween.ScaleTo(PromiseLogo.gameObject, iTween.Hash("x", -0.5, "y", -0.4, "time", 0.5, "delay", 0, "easeType", "spring"));
        iTween.FadeTo(Ppcd_Title.gameObject, iTween.Hash("alpha", 1, "time", 0.75, "delay", 0.5));
        iTween.ScaleTo(Ppcd_Title.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 0.5, "easeType", "spring"));
        iTween.FadeTo(menubg.gameObject, iTween.Hash("alpha", 1, "time", 1));
        yield return new WaitForSeconds(1f);
        PromiseLogo.gameObject.SetActive(false);

        SpeedPos = 1;

        iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 1, "time", 0.1));
        iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", 0.3, "delay", 0.5, "looptype", iTween.LoopType.pingPong));
        yield return new WaitForSeconds(1f);
        removetitle = true;
    }
}
