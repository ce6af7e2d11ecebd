// The host's part: the "splash", "loading" (also "new_theme 1"), "options" and "Store" scenes.
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	static partial void RegisterSplash() { Host.Register("splash", Splash); }
	static partial void RegisterLoading()
	{
		Host.Register("loading", LoadingScreen);
		Host.Register("new_theme 1", LoadingScreen);
	}
	static partial void RegisterOptions() { Host.Register("options", Options); }
	static partial void RegisterStore() { Host.Register("Store", StoreScreen); }

	// The store badge fades out, the logo fades in, and the spinner, which carries the script, turns.
	static void Splash()
	{
		MainCamera();
		Gui("splashbg", 0, 0, 1280, 800);
		GameObject spinner = Box("spinner", new Vector3(0, -2, 0), new Vector3(1, 1, 0.1f));
		BribeviaLoading splash = spinner.AddComponent<BribeviaLoading>();
		splash.timuzlogo = Gui("timuzlogo", 0.3f, 0.45f, 512, 256).gameObject;
		splash.plystore = Gui("plystore", 0.4f, 0.1f, 256, 100).gameObject;
		var text = new GameObject("loadingTxt");
		text.transform.position = new Vector3(0, -3.5f, 0);
		splash.loadingTxt = text.AddComponent<TextMesh>();
	}

	static void LoadingScreen()
	{
		MainCamera();
		Gui("loadingBg", 0, 0, 1280, 800);
		Gui("Star", 0.45f, 0.45f, 128, 128);
		Loading loading = new GameObject("Loading").AddComponent<Loading>();
		loading.colorigTxt = Text("colorigTxt", 0.35f, 0.15f);
	}

	// The four buttons are boxes in a row before the camera; above each button stand its choices,
	// all hidden until options_page shows the chosen one.
	static void Options()
	{
		MainCamera();
		options_page page = new GameObject("options_page").AddComponent<options_page>();
		page.controlsType = Choices("controlsType", 3, -6);
		page.indiamode = Choices("indiamode", 2, -2);
		page.gameType = Choices("gameType", 3, 2);
		Box("controlss", new Vector3(-6, -1, 0), new Vector3(3, 1.5f, 1), true);
		Box("handside", new Vector3(-2, -1, 0), new Vector3(3, 1.5f, 1), true);
		Box("gameType", new Vector3(2, -1, 0), new Vector3(3, 1.5f, 1), true);
		Box("play", new Vector3(6, -3.5f, 0), new Vector3(3, 1.5f, 1), true);
	}

	static GameObject[] Choices(string name, int count, float x)
	{
		var choices = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			choices[i] = Box(name + "_" + i, new Vector3(x, 1.5f, 0), new Vector3(3, 1.5f, 1));
			choices[i].SetActive(false);
		}
		return choices;
	}

	// The title drops in from above, its bar rises from below, the panel slides in from the right and
	// the packs fade in over it; each pack has its buy button at its foot.
	static void StoreScreen()
	{
		MainCamera();
		Gui("storebg", 0, 0, 1280, 800);
		Gui("storeTitle", 0.3f, 1.1f, 500, 80);
		Gui("storeTitle1", 0, -0.1f, 1280, 60);
		Gui("Optionsbg", 1.1f, 0.08f, 1100, 640, 0);
		Gui("BackBtn", 0.02f, 0.88f, 100, 80, 0);
		Gui("facebook", 0.85f, 0.88f, 80, 80, 0);
		Gui("Gplus", 0.92f, 0.88f, 80, 80, 0);
		string[] packs = { "Noads", "minipack", "boosterpack", "Propack", "superpack", "megapack", "ultrapack", "hugepack" };
		for (int i = 0; i < packs.Length; i++)
		{
			float x = 0.1f + 0.21f * (i % 4), y = i < 4 ? 0.47f : 0.12f;
			Gui(packs[i], x, y, 220, 220, 0);
			Gui("pack" + (i + 1) + "_buy", x + 0.015f, y + 0.01f, 180, 50);
		}
		new GameObject("Store").AddComponent<Store>();
	}
}
