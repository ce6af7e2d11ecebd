// Tests of the splash, loading, options and store screens, each through its scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads one screen's scene and drives it with simulated time, taps at screen points or
/// on named objects, then reads back captions, alpha, positions and the scene name. The constructor
/// clears the static flags that screens pass between scenes, so no test starts from another test's
/// leftovers. A choice array is checked by which of its numbered objects exists.
/// </summary>
public class ScreensTests : GameTest
{
	public ScreensTests()
	{
		Loading.loadNow = false;
		Loading.levelName = string.Empty;
		Store.fromStore = false;
		options_page.controlNum = options_page.handNum = options_page.gameNum = 0;
	}

	/// <summary>
	/// Throws if the object is missing, so every caption check also checks that the object exists.
	/// </summary>
	static string Caption(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	[Fact]
	public void SplashCyclesTheDotsSwapsTheBadgeForTheLogoAndTurnsTheSpinner()
	{
		Host.Load("splash");
		// At 0.75 seconds the caption has one dot, the logo is hidden, and the spinner is turned
		// to -135 degrees about z, compared by its z component to three places.
		Host.Wait(0.75f);
		Assert.Equal("Loading.", Caption("loadingTxt"));
		Assert.Equal(0, Find<GUITexture>("timuzlogo").color.a);
		Assert.Equal(Quaternion.Euler(0, 0, -135).z, GameObject.Find("spinner").transform.rotation.z, 3);
		var seen = new List<string>();
		// Every half second adds a dot, and after three dots the caption wraps back to one: "..",
		// "...", ".", "..".
		for (int i = 0; i < 4; i++)
		{
			Host.Wait(0.5f);
			seen.Add(Caption("loadingTxt"));
		}
		Assert.Equal(new[] { "Loading..", "Loading...", "Loading.", "Loading.." }, seen);
		Assert.Equal(0, Find<GUITexture>("plystore").color.a);
		Host.Wait(2);
		Assert.Equal(1, Find<GUITexture>("timuzlogo").color.a);
	}

	[Fact]
	public void LoadingFitsItsArtThenLoadsTheLevelAfterATenthOfASecond()
	{
		Loading.levelName = "Menu";
		// On a 640x400 screen the background fills the screen, the star is 64x64 and the caption
		// font is 640/27 = 23; the finally block restores the screen size even if an assert fails.
		Screen.width = 640; Screen.height = 400;
		try
		{
			Host.Load("loading");
			Host.Wait(0.05f);
			Assert.Equal("loading", Host.Scene);
			Assert.Equal(new Rect(0, 0, 640, 400), Find<GUITexture>("loadingBg").pixelInset);
			Assert.Equal(new Rect(0, 0, 64, 64), Find<GUITexture>("Star").pixelInset);
			Assert.Equal(640 / 27, Find<GUIText>("colorigTxt").fontSize);
		}
		finally { Screen.width = 1280; Screen.height = 800; }
		// About 0.15 seconds in, past the tenth of a second, Menu has loaded.
		Host.Wait(0.1f);
		Assert.Equal("Menu", Host.Scene);
	}

	[Fact]
	public void AnUnknownLevelKeepsTheLoadingScreenWithItsCaptionRunning()
	{
		Loading.levelName = "nowhere";
		Host.Load("loading");
		var seen = new HashSet<string>();
		for (int i = 0; i < 120; i++)
		{
			Host.Frame();
			// The level never loads, and every caption seen across 120 frames must be one of the
			// four dot states.
			seen.Add(Find<GUIText>("colorigTxt").text);
		}
		Assert.Equal("loading", Host.Scene);
		Assert.Superset(new HashSet<string> { "Loading To Chase", "Loading To Chase.", "Loading To Chase..", "Loading To Chase..." }, seen);
	}

	/// <summary>The index of the one shown choice of that array.</summary>
	static int Shown(string name, int count)
	{
		// Assert.Single fails unless exactly one of name_0 to name_(count-1) exists, and returns
		// that one's index.
		return Assert.Single(Enumerable.Range(0, count), i => GameObject.Find(name + "_" + i) != null);
	}

	[Fact]
	public void OptionsCycleEachChoiceAndPlayGoesToTheRunThroughNewTheme1()
	{
		// loadNow is set so the test can see Play clear it.
		Loading.loadNow = true;
		Host.Load("options");
		Host.Frame();
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Shown("controlsType", 3), Shown("indiamode", 2), Shown("gameType", 3) });
		var controls = new List<int>();
		// Taps on row y=320 at x=160, 480 and 800 step the controls, hand and game choices, and
		// each wraps to 0 after its last choice: 0→1→2→0 and 0→1→0.
		for (int i = 0; i < 3; i++) { Host.Tap(160, 320); controls.Add(Shown("controlsType", 3)); }
		var hands = new List<int>();
		for (int i = 0; i < 2; i++) { Host.Tap(480, 320); hands.Add(Shown("indiamode", 2)); }
		var games = new List<int>();
		for (int i = 0; i < 3; i++) { Host.Tap(800, 320); games.Add(Shown("gameType", 3)); }
		Assert.Equal(new[] { 1, 2, 0 }, controls);
		Assert.Equal(new[] { 1, 0 }, hands);
		Assert.Equal(new[] { 1, 2, 0 }, games);

		// The tap at (1120,120) is Play, which opens new_theme 1 with level2 as the target.
		Host.Tap(1120, 120);
		Assert.Equal("new_theme 1", Host.Scene);
		Assert.Equal("level2", Loading.levelName);
		Assert.False(Loading.loadNow);
	}

	/// <summary>
	/// onTimeclick is private, so it is read from Store.mee by reflection.
	/// </summary>
	static bool Marked() { return (bool)typeof(Store).GetField("onTimeclick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Store.mee); }

	[Fact]
	public void StoreBringsItsPartsInMarksABuyTapAndBackOpensTheMenuOnTheGarage()
	{
		Host.Load("Store");
		// At 0.9 seconds Noads is partly faded in while hugepack and BackBtn are still invisible;
		// two seconds later every part is opaque and in place.
		Host.Wait(0.9f);
		Assert.InRange(Find<GUITexture>("Noads").color.a, 0.01f, 0.99f);
		Assert.Equal(0, Find<GUITexture>("hugepack").color.a);
		Assert.Equal(0, Find<GUITexture>("BackBtn").color.a);
		Host.Wait(2);
		Assert.Equal(0.88f, GameObject.Find("storeTitle").transform.position.y);
		Assert.Equal(0.07f, GameObject.Find("Optionsbg").transform.position.x);
		foreach (string name in new[] { "Optionsbg", "Noads", "minipack", "boosterpack", "Propack", "superpack", "megapack", "ultrapack", "hugepack", "BackBtn", "facebook" })
			Assert.Equal(1, Find<GUITexture>(name).color.a);

		// A tap at (140,580) leaves the mark unset; tapping pack6_buy sets it.
		Host.Tap(140, 580);
		Assert.False(Marked());
		TapOn("pack6_buy");
		Assert.True(Marked());

		// Back opens Menu with fromStore set, and after four seconds the menu shows the upgrade
		// button and hides tap to continue.
		TapOn("BackBtn");
		Assert.Equal("Menu", Host.Scene);
		Assert.True(Store.fromStore);
		Host.Wait(4);
		Assert.Equal(1, Find<GUITexture>("upgrade_btn").color.a);
		Assert.Equal(0, Find<GUITexture>("taptocontinue").color.a);
	}

	[Fact]
	public void StoreHidesTheBuyButtonOfEachOwnedPackOnly()
	{
		PlayerPrefs.SetString(gameEnum.miniPack, "true");
		PlayerPrefs.SetString(gameEnum.hugePack, "true");
		// Only "true" counts as owned: the mini and huge packs lose pack2_buy and pack8_buy, while
		// proPack's "yes" does not, and the six remaining buy buttons stay.
		PlayerPrefs.SetString(gameEnum.proPack, "yes");
		Host.Load("Store");
		Host.Frame();
		Assert.Null(GameObject.Find("pack2_buy"));
		Assert.Null(GameObject.Find("pack8_buy"));
		foreach (int i in new[] { 1, 3, 4, 5, 6, 7 })
			Assert.NotNull(GameObject.Find("pack" + i + "_buy"));
	}
}
