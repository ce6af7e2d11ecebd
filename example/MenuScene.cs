// The host's part: the "Menu" scene, HighwayMenu's main menu with its garage, settings and coin store.
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	public static readonly string[] MenuSkus = {
		"com.norvatec.prisonerpolicechasedown.noads",
		"com.norvatec.prisonerpolicechasedown.40kcash",
		"com.norvatec.prisonerpolicechasedown.80kcash",
		"com.norvatec.prisonerpolicechasedown.300kcash",
		"com.norvatec.prisonerpolicechasedown.650kcash" };

	/// <summary>The garage's top bar, coin buttons and side arrows, the same in both garages.</summary>
	static void GarageBar()
	{
		Gui("settings_btn", 0.06f, 0.86f, 150, 90);
		Gui("upgrade_btn", 0.37f, 0.86f, 150, 90);
		Gui("availablemoney_gui", 0.7f, 0.86f, 330, 90);
		Gui("freecoins_gui", 0.55f, 0.72f, 200, 80);
		Gui("buycoins_gui", 0.75f, 0.72f, 200, 80);
		Gui("prevarrow", 0.07f, 0.4f, 100, 100);
		Gui("nextarrow", 0.88f, 0.4f, 100, 100);
	}

	static void Menu()
	{
		GameObject cam = MainCamera();
		HighwayMenu menu = cam.AddComponent<HighwayMenu>();
		menu.BlackBg = Gui("BlackBg", 0, 0, 1280, 800);
		menu.menubg = Gui("menubg", 0, 0, 1280, 800);
		menu.PromiseLogo = Gui("PromiseLogo", 0.26f, 0.35f, 610, 234);
		menu.Ppcd_Title = Gui("Ppcd_Title", 0.1f, 0.5f, 1017, 351);
		menu.taptocontinue = Gui("taptocontinue", 0.39f, 0.1f, 275, 48);
		menu.taptouch = Gui("taptouch", 0.35f, 0.05f, 384, 120, 0);
		menu.bribeviaLogo = Gui("bribeviaLogo", 0.8f, 0.02f, 200, 60, 0).gameObject;
		menu.AvailableMoney_txt = Text("AvailableMoney_txt", 0.74f, 0.91f);
		menu.carCost_txt = Text("carCost_txt", 0.43f, 0.1f);

		// The camera's stops: title, garage, settings and the others.
		menu.cam1a = Point("cam1a", new Vector3(0, 2, -10));
		menu.cam2a = Point("cam2a", new Vector3(5, 2, -10));
		menu.cam3a = Point("cam3a", new Vector3(-5, 2, -10));
		menu.cam4a = Point("cam4a", new Vector3(0, 1, -8));
		menu.cam5a = Point("cam5a", new Vector3(0, 4, -12));
		menu.cam6a = Point("cam6a", new Vector3(3, 1, -8));
		menu.CamRef = menu.cam1a;
		menu.SecondCamera = new GameObject("SecondCamera");
		menu.SecondCamera.AddComponent<Camera>();

		// The cars come in from one side and leave by the other; the shown one stands at dummypos3.
		menu.dummypos1 = Point("dummypos1", new Vector3(-12, 0, 0));
		menu.dummypos2 = Point("dummypos2", new Vector3(12, 0, 0));
		menu.dummypos3 = Point("dummypos3", new Vector3(0, 0, 0));
		menu.PoliceCars = new GameObject[7];
		for (int i = 0; i < menu.PoliceCars.Length; i++)
			menu.PoliceCars[i] = Box("PoliceCar" + i, new Vector3(12, 0, 0), new Vector3(2, 1, 4));
		menu.CarSwap = Clip("CarSwap");
		menu.sirenSingle = Clip("sirenSingle");
		menu.carbuyorplay = Clip("carbuyorplay");
		menu.singleShotSound = Sound("singleShotSound");
		menu.adfreeBtn = new GameObject("adfreeBtn");

		// Garage: top bar, arrows at the sides, price, buy and play at the bottom.
		GarageBar();
		Gui("costbox_gui", 0.39f, 0.06f, 280, 80);
		Gui("costboxlock", 0.415f, 0.11f, 40, 40);
		Gui("buyCar_gui", 0.7f, 0.06f, 200, 90);
		Gui("play_gui", 0.7f, 0.09f, 200, 90);

		// Settings page.
		Gui("timuzsetting_gui", 0.3f, 0.3f, 500, 300);
		Gui("soundGui", 0.33f, 0.45f, 120, 120);
		Gui("More-games", 0.5f, 0.45f, 200, 100);

		// Coin store and free coins, over a dimming layer, with home to close them.
		Gui("transperent_gui", 0, 0, 1280, 800);
		Gui("Store_title", 0.3f, 0.85f, 500, 100);
		Gui("home_gui", 0.02f, 0.85f, 100, 100);
		string[] packs = { "noads", "minipack", "superpack", "ultrapack", "hugepack" };
		string[] checks = { "check_ok_p5", "check_ok_p1", "check_ok_p2", "check_ok_p3", "check_ok_p4" };
		for (int i = 0; i < packs.Length; i++)
		{
			Gui(packs[i], 0.03f + 0.19f * i, 0.45f, 220, 260);
			Gui(packs[i] + "_buy", 0.04f + 0.19f * i, 0.3f, 200, 70);
			Gui(checks[i], 0.12f + 0.19f * i, 0.5f, 60, 60);
		}
		string[] free = { "like_free", "share_free", "download_free" };
		string[] freeChecks = { "check_ok_like", "check_ok_share", "check_ok_download" };
		for (int i = 0; i < free.Length; i++)
		{
			Gui(free[i], 0.2f + 0.22f * i, 0.4f, 220, 220);
			Gui(freeChecks[i], 0.27f + 0.22f * i, 0.45f, 60, 60);
		}

		// Billing and more games.
		var apps = new GameObject("IntegerInApps").AddComponent<IntegerInApps>();
		apps.allSkus = MenuSkus;
		apps.key = "YOUR_GOOGLE_IAB_PUBLIC_KEY";
		new GameObject("IntegerInAppManager").AddComponent<IntegerInAppManager>();
		var more = new GameObject("IntegerMoreGames").AddComponent<IntegerMoreGames>();
		more.GameObjName = "IntegerMoreGames";
		more.MoreGamesURL = "https://games.example/moregames";
		more.ExitPageURL = "https://games.example/exit";
	}
}
