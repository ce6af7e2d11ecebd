// Tests of the "carSelection" scene (menud's intro and car page with mainmenu's garage) and the "title" scene.
using System.Reflection;
using UnityEngine;
using Xunit;

public class CarSelectionTests : GameTest
{
	/// <summary>
	/// menud, mainmenu and Loading keep static state across scene loads and tests, so the chosen
	/// car, owned cars, store flag, level name and the three private free-reward flags are reset
	/// before each test.
	/// </summary>
	public CarSelectionTests()
	{
		menud.PoliceCarNumber = 0;
		menud.CarsBuyed = new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		mainmenu.PoliceCarNumber = 0;
		mainmenu.CarsBuyed = new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		mainmenu.callstore = false;
		Loading.levelName = "";
		foreach (string f in new[] { "addedLikeMoney", "addedShareMoney", "addedDownloadMoney" })
			typeof(mainmenu).GetField(f, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	/// <summary>The intro up to tap-to-continue, a tap on its background, and the garage's fades.</summary>
	static void OpenGarage(int coins)
	{
		// The coin total is saved before the load so the garage reads it, and the eight seconds
		// cover the intro until tap-to-continue shows.
		PlayerPrefs.SetInt(gameEnum.TotalCoins, coins);
		Host.Load("carSelection");
		Host.Wait(8);
		Host.Tap(640, 100);
		Host.Wait(4);
	}

	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static float Alpha(string name) { return Find<GUITexture>(name).color.a; }
	static string Money() { return Find<GUIText>("AvailableMoney_txt").text; }

	[Fact]
	public void IntroThenTapShowsTheCarPageAndNextShowsTheNextCar()
	{
		// Car 2 is marked owned, so its page shows play rather than buy.
		menud.CarsBuyed[2] = 1;
		Host.Load("carSelection");
		// Timed from the load: the logo is at alpha 0 at 3 seconds, the menu background shows
		// without tap-to-continue at 5.5, and at 7.6 the title is nearly at x 0 and
		// tap-to-continue shows.
		Host.Wait(3);
		Assert.Equal(0, Find<Renderer>("logo").material.color.a);
		Host.Wait(2.5f);
		Assert.True(Shown("menubg") && !Shown("taptocont"));
		Host.Wait(2.1f);
		Assert.Equal(0.008310318f, GameObject.Find("title").transform.position.x, 4);
		Assert.True(Shown("taptocont") && Shown("tapbg"));

		Host.Tap(640, 100);
		Assert.False(Shown("taptocont") || Shown("tapbg") || Shown("menubg") || Shown("title"));
		foreach (string n in new[] { "upgradebtn", "settingbtn", "play", "nextbtn", "prevbtn", "PoliceCar0" })
			Assert.True(Shown(n), n);
		Assert.False(Shown("buy"));

		// (1160, 500) is the car page's next button. Two taps reach car 2, and five more would
		// make 7, so the 6 asserted shows the page stops at car 6.
		Host.Tap(1160, 500);
		Assert.True(Shown("PoliceCar1") && Shown("costbox") && Shown("buy") && !Shown("play"));
		Assert.Equal("$50000", Find<GUIText>("carCost_txt").text);
		Host.Tap(1160, 500);
		Assert.True(Shown("PoliceCar2") && Shown("play") && !Shown("buy") && !Shown("costbox"));
		for (int i = 0; i < 5; i++) Host.Tap(1160, 500);
		Assert.Equal(6, menud.PoliceCarNumber);
		Assert.Equal("$350000", Find<GUIText>("carCost_txt").text);
	}

	[Fact]
	public void ArrowsBuyACarThenPlayGoesToLoadingAndMainGame()
	{
		OpenGarage(60000);
		TapOn("prevarrow");
		Assert.Equal(1, mainmenu.PoliceCarNumber);
		Assert.True(Find<GUITexture>("buyCar_gui").enabled && !Find<GUITexture>("play_gui").enabled);
		Assert.Equal("$50000", Find<GUIText>("carCost_txt").text);
		// The wait lets the slide end before buying; 60000 coins less the 50000 price leave 10000,
		// saved along with car1 set to true.
		Host.Wait(3);

		TapOn("buyCar_gui");
		Assert.Equal(10000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car1));
		Assert.Equal(1, mainmenu.CarsBuyed[1]);
		Assert.Equal("$10000", Money());
		Assert.True(Find<GUITexture>("play_gui").enabled && !Find<GUITexture>("buyCar_gui").enabled);

		TapOn("nextarrow");
		Assert.Equal(0, mainmenu.PoliceCarNumber);
		Host.Wait(3);
		TapOn("play_gui");
		// Up to 60 frames run until the scene leaves carSelection; loading then names MainGame and
		// reaches it within one second.
		for (int i = 0; i < 60 && Host.Scene == "carSelection"; i++) Host.Frame();
		Assert.Equal("loading", Host.Scene);
		Assert.Equal("MainGame", Loading.levelName);
		Host.Wait(1);
		Assert.Equal("MainGame", Host.Scene);
	}

	[Fact]
	public void SettingsPageThenUpgradeBringsTheGarageBack()
	{
		OpenGarage(0);
		TapOn("settings_btn");
		Host.Wait(4);
		// Settings raises its panel to full alpha and moves more games up to y -0.87 and play down
		// to -1; upgrade reverses both, to -5 and 0.04.
		Assert.Equal(1, Alpha("timuzsetting_gui"));
		Assert.Equal(-0.87f, GameObject.Find("moregamesgui").transform.position.y, 4);
		Assert.Equal(-1, GameObject.Find("play_gui").transform.position.y, 4);

		TapOn("upgrade_btn");
		Host.Wait(4);
		Assert.Equal(0, Alpha("timuzsetting_gui"));
		Assert.Equal(-5, GameObject.Find("moregamesgui").transform.position.y, 4);
		Assert.Equal(0.04f, GameObject.Find("play_gui").transform.position.y, 4);
	}

	[Fact]
	public void FreeCoinsPayLikeShareAndDownloadAndSaveThem()
	{
		OpenGarage(100);
		TapOn("freecoins_gui");
		Host.Wait(2);
		Assert.Equal(1, Alpha("like_free"));
		Assert.False(Shown("moregamesgui"));
		TapOn("like_free");
		TapOn("share_free");
		TapOn("download_free");
		Host.Wait(3);
		// From 100 coins, the total is 2600 after three seconds and 4600 after five, so the three
		// rewards are paid at different delays and add 4500 in all.
		Assert.Equal(2600, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Host.Wait(2);
		Assert.Equal(4600, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("$4600", Money());
		Assert.True(Find<GUITexture>("check_ok_like").enabled && Find<GUITexture>("check_ok_download").enabled);
	}

	[Fact]
	public void EachFreeRewardPaysOnce()
	{
		OpenGarage(0);
		TapOn("freecoins_gui");
		Host.Wait(1);
		// Two taps at once and one more six seconds later still leave only the 1000 of a single
		// like.
		TapOn("like_free");
		TapOn("like_free");
		Host.Wait(6);
		TapOn("like_free");
		Host.Wait(6);
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
	}

	[Fact]
	public void CoinPacksHideOwnedOnesAndHomeClosesTheOverlay()
	{
		// Owning the mini pack hides its garage button and ticks check_ok_p1 in the store; home
		// fades the store out and clears the tick.
		PlayerPrefs.SetString(gameEnum.miniPack, "true");
		OpenGarage(0);
		Assert.False(Shown("minipack"));
		TapOn("buycoins_gui");
		Host.Wait(3);
		Assert.Equal(1, Alpha("superpack"));
		Assert.Equal(1, Alpha("noads"));
		Assert.True(Find<GUITexture>("check_ok_p1").enabled);

		TapOn("home_gui");
		Host.Wait(2);
		Assert.Equal(0, Alpha("superpack"));
		Assert.Equal(0, Alpha("transperent_gui"));
		Assert.True(Shown("moregamesgui") && !Find<GUITexture>("check_ok_p1").enabled);
	}

	[Fact]
	public void TooFewCoinsBuyNothing()
	{
		// One coin short of the 50000 price.
		OpenGarage(49999);
		TapOn("prevarrow");
		Host.Wait(3);
		TapOn("buyCar_gui");
		Assert.Equal(49999, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.car1));
		Assert.Equal(0, mainmenu.CarsBuyed[1]);
		Assert.True(Find<GUITexture>("buyCar_gui").enabled);
	}

	[Fact]
	public void GarageStaysHiddenUntilTapToContinue()
	{
		// A tap at two seconds comes before tap-to-continue, so the garage stays faded and play
		// stays at y -1.
		Host.Load("carSelection");
		Host.Wait(2);
		Host.Tap(640, 100);
		Host.Wait(4);
		Assert.Equal(0, Alpha("upgrade_btn"));
		Assert.Equal(-1, GameObject.Find("play_gui").transform.position.y, 4);
	}

	[Fact]
	public void TitlePlayLoadsCarSelection()
	{
		Host.Load("title");
		// (100, 700) misses play and leaves the title scene in place; (640, 320) hits play and
		// loads carSelection without a wait.
		Host.Tap(100, 700);
		Assert.Equal("title", Host.Scene);
		Host.Tap(640, 320);
		Assert.Equal("carSelection", Host.Scene);
	}
}
