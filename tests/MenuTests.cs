/*
 * Drives the Menu scene from a saved coin total through tap-to-continue into the garage, then
 * through its arrows, car purchases, coin store, settings page and free-coin rewards. Each check
 * reads HighwayMenu's static fields, the saved preferences, a GUITexture's alpha or screen
 * position, or the output captured from Console. Host.Wait advances scene time, so each wait is
 * chosen either to let a fade, slide or delayed payment finish or to stop just short of one.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// HighwayMenu finds its next arrow under the name "prevarrow" and its previous arrow under "nextarrow".
	const string Next = "prevarrow", Prev = "nextarrow";

	/// <summary>
	/// Saves the coins before loading, waits four seconds for tap-to-continue, taps it, and waits
	/// four more for the garage to fade in.
	/// </summary>
	static void ToGarage(int coins)
	{
		PlayerPrefs.SetInt(gameEnum.TotalCoins, coins);
		Host.Load("Menu");
		Host.Wait(4);
		TapOn("taptouch");
		Host.Wait(4);
	}

	[Fact]
	public void TitleThenTapToContinueShowsTheGarageWithTheSavedCoins()
	{
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 1234);
		Host.Load("Menu");
		Host.Wait(4);
		Assert.True(GameObject.Find("taptocontinue").activeSelf);
		Assert.Equal(0, Find<GUITexture>("upgrade_btn").color.a);

		TapOn("taptouch");
		Host.Wait(4);
		Assert.Null(GameObject.Find("taptocontinue"));
		Assert.Equal(1, Find<GUITexture>("upgrade_btn").color.a);
		Assert.Equal(1, Find<GUITexture>("settings_btn").color.a);
		Assert.Equal(1, Find<GUITexture>("availablemoney_gui").color.a);
		GUIText money = Find<GUIText>("AvailableMoney_txt");
		Assert.Equal("$1234", money.text);
		Assert.Equal(1, money.material.color.a);
	}

	[Fact]
	public void ArrowsSlideTheCarsShowingPriceAndBuyOrPlayAndStopAtBothEnds()
	{
		ToGarage(0);
		// At car 0 the previous arrow is disabled; one step forward enables it and shows car 1 at
		// $50000 with buy instead of play.
		Assert.False(Find<GUITexture>(Prev).enabled);
		TapOn(Next);
		Host.Wait(3);
		Assert.Equal(1, HighwayMenu.PoliceCarNumber);
		Assert.Equal("$50000", Find<GUIText>("carCost_txt").text);
		Assert.True(Find<GUITexture>("buyCar_gui").enabled);
		Assert.False(Find<GUITexture>("play_gui").enabled);
		Assert.True(Find<GUITexture>(Prev).enabled);

		// Five more steps reach car 6, the last one the arrows allow: the next arrow disables, and
		// a further tap leaves the number at 6.
		for (int i = 0; i < 5; i++) { TapOn(Next); Host.Wait(3); }
		Assert.Equal(6, HighwayMenu.PoliceCarNumber);
		Assert.False(Find<GUITexture>(Next).enabled);
		TapOn(Next);
		Host.Wait(3);
		Assert.Equal(6, HighwayMenu.PoliceCarNumber);

		for (int i = 0; i < 6; i++) { TapOn(Prev); Host.Wait(3); }
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		Assert.True(Find<GUITexture>("play_gui").enabled);
		Assert.False(Find<GUITexture>("buyCar_gui").enabled);
		Assert.False(Find<GUITexture>(Prev).enabled);
	}

	[Fact]
	public void BuyingACarTakesThePriceAndSavesItForTheNextStart()
	{
		ToGarage(60000);
		TapOn(Next);
		Host.Wait(3);
		TapOn("buyCar_gui");
		Assert.Equal(10000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car1));
		Assert.Equal("$10000", Find<GUIText>("AvailableMoney_txt").text);
		Assert.True(Find<GUITexture>("play_gui").enabled);
		Assert.False(Find<GUITexture>("buyCar_gui").enabled);

		// A quit writes the preferences, as the example does; the next start reads them.
		PlayerPrefs.Save();
		// Resetting the static array and reopening the same file leave the saved preferences as
		// the only source, so car 1 owned and $10000 after the reload both come from them.
		HighwayMenu.CarsBuyed = new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		PlayerPrefs.UseFile(prefsFile);
		Host.Load("Menu");
		Host.Wait(0.1f);
		Assert.Equal(1, HighwayMenu.CarsBuyed[1]);
		Assert.Equal("$10000", Find<GUIText>("AvailableMoney_txt").text);
	}

	[Fact]
	public void TooFewCoinsBuysNothing()
	{
		ToGarage(49999);
		TapOn(Next);
		Host.Wait(3);
		TapOn("buyCar_gui");
		Assert.Equal(49999, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal(0, HighwayMenu.CarsBuyed[1]);
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.car1));
		Assert.True(Find<GUITexture>("buyCar_gui").enabled);
		Assert.False(Find<GUITexture>("play_gui").enabled);
	}

	[Fact]
	public void MenuAsksForItsAdAndPlayGoesThroughLoadingToTheRun()
	{
		var output = CaptureOutput();
		ToGarage(0);
		Assert.Contains("Ad: MENU", output.ToString());
		TapOn("play_gui");
		// Play leaves the scene between 0.4 and 0.55 seconds after the tap, and the loading scene
		// reaches MainGame by 0.75.
		Host.Wait(0.4f);
		Assert.Equal("Menu", Host.Scene);
		Host.Wait(0.15f);
		Assert.Equal("loading", Host.Scene, ignoreCase: true);
		Assert.Equal("MainGame", Loading.levelName);
		Host.Wait(0.2f);
		Assert.Equal("MainGame", Host.Scene);
	}

	[Fact]
	public void SettingsShowsMoreGamesAndUpgradeBringsTheGarageBack()
	{
		ToGarage(0);
		var output = CaptureOutput();
		TapOn("settings_btn");
		Host.Wait(3);
		Assert.Equal(1, Find<GUITexture>("timuzsetting_gui").color.a);
		Assert.Equal(1, Find<GUITexture>("soundGui").color.a);
		Assert.Equal(1, Find<GUITexture>("More-games").color.a);
		// While settings show, play sits at a negative screen y, below the screen; upgrade returns
		// it to 9 percent of the screen height, checked to one decimal.
		Assert.True(Find<GUITexture>("play_gui").GetScreenRect().y < 0);

		TapOn("More-games");
		Assert.Contains("Ad: more games", output.ToString());
		TapOn("upgrade_btn");
		Host.Wait(3);
		Assert.Equal(0, Find<GUITexture>("timuzsetting_gui").color.a);
		Assert.Equal(0.09f * Screen.height, Find<GUITexture>("play_gui").GetScreenRect().y, 1);
	}

	[Fact]
	public void CoinStoreBuysPacksOnlyWhenPaidAndCreditsOnceAfterAReload()
	{
		// With the booster pack saved, check_ok_p2 shows, and an unpaid tap on the mini pack
		// changes neither the coins nor the saved pack.
		PlayerPrefs.SetString(gameEnum.boosterPack, "true");
		ToGarage(0);
		TapOn("buycoins_gui");
		Host.Wait(2);
		Assert.True(Find<GUITexture>("check_ok_p2").enabled);
		Assert.False(Find<GUITexture>("check_ok_p1").enabled);
		TapOn("minipack_buy");
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.miniPack));

		// Reloading the garage gives a fresh store; PayNextPurchaseForTests makes the next
		// purchase succeed, which credits 40000 and saves the pack.
		ToGarage(0);
		TapOn("buycoins_gui");
		Host.Wait(2);
		var output = CaptureOutput();
		GoogleIAB.PayNextPurchaseForTests();
		TapOn("minipack_buy");
		Assert.Equal(40000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.miniPack));
		Assert.True(Find<GUITexture>("check_ok_p1").enabled);

		GoogleIAB.PayNextPurchaseForTests();
		TapOn("noads_buy");
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.True(Find<GUITexture>("check_ok_p5").enabled);
		Assert.Contains("Ads removed", output.ToString());

		// Home fades the store's title and buttons to alpha 0 and clears the pack tick.
		Host.Wait(1);
		TapOn("home_gui");
		Host.Wait(1);
		Assert.Equal(0, Find<GUITexture>("Store_title").color.a);
		Assert.Equal(0, Find<GUITexture>("minipack_buy").color.a);
		Assert.False(Find<GUITexture>("check_ok_p1").enabled);
	}

	[Fact]
	public void FreeCoinsPayEachRewardOnceAndSaveTheTotal()
	{
		ToGarage(100);
		var output = CaptureOutput();
		TapOn("freecoins_gui");
		Host.Wait(2.5f);
		TapOn("like_free");
		TapOn("like_free");
		Assert.Contains("OpenURL: https://www.facebook.com/examplegamestudio", output.ToString());
		// Like pays 1000 five seconds after the tap: the total is still 100 at 4.8 seconds and
		// 1100 at 5.0, and the second tap adds nothing.
		Host.Wait(4.8f);
		Assert.Equal(100, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Host.Wait(0.2f);
		Assert.Equal(1100, PlayerPrefs.GetInt(gameEnum.TotalCoins));

		// Share, download and a second like follow; the total rises by 4500 from 100 to 4600, with
		// the like counted only once.
		TapOn("share_free");
		Host.Wait(5.1f);
		TapOn("download_free");
		Assert.Contains("OpenURL: market://details?id=com.integer.highwaycops", output.ToString());
		Host.Wait(3.1f);
		TapOn("like_free");
		Host.Wait(5.1f);
		Assert.Equal(4600, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("$4600", Find<GUIText>("AvailableMoney_txt").text);
		Assert.True(Find<GUITexture>("check_ok_download").enabled);
	}
}
