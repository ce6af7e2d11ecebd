// The host's part: the "carSelection" scene (menud's intro and car page with mainmenu's garage, settings
// and coin overlays on the camera) and the "title" scene (menu, with the 3D "play" object to tap).
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	static partial void RegisterCarSelection() { Host.Register("carSelection", CarSelection); }
	static partial void RegisterTitle() { Host.Register("title", Title); }

	static void CarSelection()
	{
		// mainmenu lights its own camera, so it sits on the main camera. One world unit is 80 pixels.
		GameObject cam = MainCamera();
		mainmenu garage = cam.AddComponent<mainmenu>();
		menud intro = new GameObject("menud").AddComponent<menud>();

		// One money label, one price label, one sound and one row of cars for both scripts.
		garage.AvailableMoney_txt = intro.AvailableMoney_txt = Text("AvailableMoney_txt", 0.74f, 0.91f);
		garage.carCost_txt = intro.carCost_txt = Text("carCost_txt", 0.43f, 0.1f);
		garage.singleShotSound = intro.singleShotSound = Sound("singleShotSound");
		garage.CarSwap = intro.CarSwap = Clip("CarSwap");
		garage.sirenSingle = intro.sirenSingle = Clip("sirenSingle");
		garage.carbuyorplay = intro.carbuyorplay = Clip("carbuyorplay");
		// The shown car stands at dummypos3; the next arrow sends it to dummypos1, the previous one to dummypos2.
		garage.dummypos1 = Point("dummypos1", new Vector3(-12, -0.5f, 0));
		garage.dummypos2 = Point("dummypos2", new Vector3(12, -0.5f, 0));
		garage.dummypos3 = Point("dummypos3", new Vector3(0, -0.5f, 0));
		garage.PoliceCars = intro.PoliceCars = new GameObject[7];
		for (int i = 0; i < 7; i++)
			garage.PoliceCars[i] = Box("PoliceCar" + i, new Vector3(0, -0.5f, 0), new Vector3(4, 2, 2));
		garage.adfreeBtn = new GameObject("adfreeBtn");

		// menud's 3D intro and car page. Only tapbg (the lower half of the screen) and nextbtn are tapped.
		intro.menubg = Box("menubg", new Vector3(0, 0, 1), new Vector3(16, 10, 0.1f));
		intro.logo = Box("logo", new Vector3(0, 1, 0), new Vector3(6, 3, 0.1f));
		intro.title = Box("title", new Vector3(16, 2.5f, 0), new Vector3(8, 2, 0.1f));
		intro.taptocont = Box("taptocont", new Vector3(0, -3, 0), new Vector3(4, 0.8f, 0.1f));
		intro.tapbg = Box("tapbg", new Vector3(0, -2.5f, 0.5f), new Vector3(16, 5, 0.1f), true);
		intro.settingbtn = Box("settingbtn", new Vector3(-6, 4.3f, 0), new Vector3(1.5f, 1, 0.1f));
		intro.upgradebtn = Box("upgradebtn", new Vector3(-2, 4.3f, 0), new Vector3(1.5f, 1, 0.1f));
		intro.prevbtn = Box("prevbtn", new Vector3(-6.5f, 1.25f, 0), new Vector3(1.5f, 1.5f, 0.1f));
		intro.nextbtn = Box("nextbtn", new Vector3(6.5f, 1.25f, 0), new Vector3(1.5f, 1.5f, 0.1f), true);
		intro.costbox_gui = Box("costbox", new Vector3(-0.5f, -4.3f, 0), new Vector3(3.5f, 1, 0.1f));
		intro.costbox_gui.SetActive(false);
		intro.buy = Box("buy", new Vector3(4.5f, -4.3f, 0), new Vector3(2.5f, 1, 0.1f));
		intro.play = Box("play", new Vector3(4.5f, -4.3f, 0), new Vector3(2.5f, 1, 0.1f));

		// mainmenu's garage: top bar, coin buttons, arrows at the sides, price, buy and play at the bottom.
		GarageBar();
		Gui("Achiev_gui", 0.02f, 0.05f, 90, 90);
		Gui("leader_gui", 0.1f, 0.05f, 90, 90);
		Gui("costbox_gui", 0.39f, 0.06f, 280, 80);
		Gui("buyCar_gui", 0.8f, 0.04f, 200, 90);
		Gui("play_gui", 0.8f, 0.04f, 200, 90);

		// Settings page. The more-games panel is drawn 760 px above its position, so y -0.87 shows it.
		Gui("timuzsetting_gui", 0.3f, 0.3f, 500, 300);
		Gui("soundGui", 0.33f, 0.45f, 120, 120);
		GUITexture more = Gui("moregamesgui", 0.4f, -0.87f, 260, 90);
		more.pixelInset = new Rect(0, 760, 260, 90);
		garage.moregamesgui = more.gameObject;

		// Free coins and the coin packs, over a dimming layer, with home to close them.
		Gui("transperent_gui", 0, 0, 1280, 800);
		Gui("home_gui", 0.26f, 0.85f, 100, 100);
		string[] packs = { "minipack", "superpack", "ultrapack", "hugepack", "noads" };
		for (int i = 0; i < packs.Length; i++)
		{
			Gui(packs[i], 0.2f + 0.125f * i, 0.3f, 140, 200);
			Gui("check_ok_p" + (i + 1), 0.24f + 0.125f * i, 0.35f, 60, 60);
		}
		string[] free = { "like", "share", "download" };
		for (int i = 0; i < free.Length; i++)
		{
			Gui(free[i] + "_free", 0.22f + 0.2f * i, 0.35f, 200, 200);
			Gui("check_ok_" + free[i], 0.27f + 0.2f * i, 0.4f, 60, 60);
		}
	}

	static void Title()
	{
		MainCamera();
		new GameObject("menu").AddComponent<menu>();
		Box("play", new Vector3(0, -1, 0), new Vector3(4, 1.5f, 0.1f), true);
	}
}
