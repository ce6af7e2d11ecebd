// Tests of the ad settings (AdIDs, IntegerReadXML), the popup ad (IntegerPopupAd) and the more-games bridge (IntegerMoreGames).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
	/// <summary>
	/// These are every public static field of AdIDs that is not a constant. savedIds keeps their
	/// values for each test and Dispose writes them back, since GetAllIDs overwrites them and
	/// statics outlive a test.
	/// </summary>
	static readonly FieldInfo[] IdFields = typeof(AdIDs).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral).ToArray();
	readonly object[] savedIds = IdFields.Select(f => f.GetValue(null)).ToArray();
	readonly StringWriter output;

	public AdTests()
	{
		// Points the settings at the shipped allcomman resource and sets a package name that
		// differs from the XML's, so a test can see whether loading replaced it.
		AdIDs.XML_Url = AdIDs.Backup_XML_Url = "allcomman.xml";
		AdIDs.Resources_XML_FileName = "allcomman";
		AdIDs.GamePackageName = "com.pds.oceanrescue";
		IntegerReadXML.MoreGamesPackageName = string.Empty;
		SetAdFlags(false, false, false);
		// Output is captured only after the setup above and stays captured until Dispose, where
		// the base class puts the console back.
		output = CaptureOutput();
	}

	public override void Dispose()
	{
		base.Dispose();
		// This runs after the base Dispose has restored the console, and the IDs go back in field
		// order, matching savedIds.
		for (int i = 0; i < IdFields.Length; i++) IdFields[i].SetValue(null, savedIds[i]);
		IntegerReadXML.MoreGamesPackageName = string.Empty;
		SetAdFlags(false, false, false);
	}

	static void SetAdFlags(bool moreGames, bool exit, bool needMoreGames)
	{
		PromiseAdsManager.Instance.IsMoreGamesShowing = moreGames;
		PromiseAdsManager.Instance.IsExitShowing = exit;
		PromiseAdsManager.Instance.NeedMoreGames = needMoreGames;
	}

	/// <summary>
	/// Clearing the builder after reading means each call returns only what was printed since the
	/// previous call.
	/// </summary>
	string TakeOutput()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	[Fact]
	public void GetAllIDsReadsTheShippedXmlAndMissingElementsKeepTheirDefaults()
	{
		AdIDs.GetAllIDs();
		// Admob_ID keeps its default because the XML has no element for it, while the last three
		// assertions see the values the constructor set.
		Assert.Equal("YOUR_ADMOB_ID", AdIDs.Admob_ID);
		Assert.False(AdIDs.IsPortraitGame);
		Assert.Equal(0.5f, AdIDs.NextLevelLoadTime);
		Assert.Equal(90, AdIDs.AdDelayTime);
		Assert.Equal("Highway Cops", AdIDs.GameName);
		Assert.Equal("com.integer.highwaycops", AdIDs.GamePackageName);
		Assert.Equal("com.integer.moregames", IntegerReadXML.MoreGamesPackageName);
		Assert.Equal("allcomman.xml", AdIDs.XML_Url);
		Assert.Equal("allcomman.xml", AdIDs.Backup_XML_Url);
		Assert.Equal("allcomman", AdIDs.Resources_XML_FileName);
	}

	[Fact]
	public void AMissingSettingsFileChangesNothing()
	{
		AdIDs.Resources_XML_FileName = "no_such_settings";
		AdIDs.GetAllIDs();
		// Without the resource, the constructor's package name, the default portrait flag and the
		// empty more-games name all stay, and one printed line names the missing resource.
		Assert.Equal("com.pds.oceanrescue", AdIDs.GamePackageName);
		Assert.True(AdIDs.IsPortraitGame);
		Assert.Equal(string.Empty, IntegerReadXML.MoreGamesPackageName);
		Assert.Contains("No ad settings in Resources/no_such_settings", TakeOutput());
	}

	// The popup ad as the ad manager shows it: a camera of 16 x 10 units and three icons with colliders.
	static IntegerPopupAd LoadPopup()
	{
		Host.Register("PopupAd", () =>
		{
			var cam = new GameObject("PopupCamera");
			cam.transform.position = new Vector3(0, 0, -10);
			var ad = new GameObject("IntegerPopupAd").AddComponent<IntegerPopupAd>();
			ad.PopupCamera = cam.AddComponent<Camera>();
			ad.LeftIcon = SceneKit.Box("LeftIcon", new Vector3(0, 1, 0), new Vector3(2, 2, 1), true);
			ad.RightIcon = SceneKit.Box("RightIcon", new Vector3(0, -4, 3), new Vector3(2, 2, 1), true);
			ad.MoreGames = SceneKit.Box("MoreGames", new Vector3(0, -3, 0), new Vector3(2, 2, 1), true);
			ad.LeftURL = "https://ads.example/left";
			ad.RightURL = "https://ads.example/right";
		});
		Host.Load("PopupAd");
		Host.Frame();
		return Find<IntegerPopupAd>("IntegerPopupAd");
	}

	[Fact]
	public void PopupLaysOutTheIconsAndOpensTheTouchedOnesPage()
	{
		IntegerPopupAd ad = LoadPopup();
		ad.LeftIconTexture = new Texture2D { name = "left" };
		ad.RightIconTexture = new Texture2D { name = "right" };
		ad.MoreGamesIconTexture = new Texture2D { name = "more" };
		ad.SetPositions();
		// SetPositions moves both side icons to height 1 at x 6.75 and -6.75 and sets z to 0, so
		// the right icon's start at (0, -4, 3) is replaced in full.
		Assert.Equal(new Vector3(6.75f, 1, 0), ad.RightIcon.transform.position);
		Assert.Equal(new Vector3(-6.75f, 1, 0), ad.LeftIcon.transform.position);
		Assert.Same(ad.LeftIconTexture, ad.LeftIcon.renderer.material.mainTexture);
		Assert.Same(ad.RightIconTexture, ad.RightIcon.renderer.material.mainTexture);
		Assert.Same(ad.MoreGamesIconTexture, ad.MoreGames.renderer.material.mainTexture);

		IntegerReadXML.MoreGamesPackageName = "com.integer.moregames";
		SetAdFlags(false, false, true);
		TakeOutput();
		// The three taps aim at the left icon, the right icon and the more-games icon, and the
		// expected lines follow the same order; the last one opens the store page of the
		// more-games package.
		Host.Tap(100, 480);
		Host.Tap(1180, 480);
		Host.Tap(640, 160);
		Assert.Equal(new[] { "OpenURL: https://ads.example/left", "OpenURL: https://ads.example/right",
			"OpenURL: market://details?id=com.integer.moregames" }, TakeOutput().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
	}

	[Fact]
	public void PopupIgnoresTouchesWhilePagesShowAndMoreGamesOnlyOpensAnotherGame()
	{
		IntegerPopupAd ad = LoadPopup();
		ad.SetPositions();
		IntegerReadXML.MoreGamesPackageName = "com.integer.moregames";
		TakeOutput();
		// Each tap has one reason to stay shut: a more-games page open, the exit page open, more
		// games not needed, a more-games package equal to this game's, and a package of just com.
		SetAdFlags(true, false, true);
		Host.Tap(100, 480);
		SetAdFlags(false, true, true);
		Host.Tap(1180, 480);
		SetAdFlags(false, false, false);
		Host.Tap(640, 160);
		SetAdFlags(false, false, true);
		IntegerReadXML.MoreGamesPackageName = AdIDs.GamePackageName;
		Host.Tap(640, 160);
		IntegerReadXML.MoreGamesPackageName = "com";
		Host.Tap(640, 160);
		Assert.DoesNotContain("OpenURL", TakeOutput());
	}

	// The menu's more-games request answers whenever the network does; its line is waited for so that it lands before the output a test checks.
	IntegerMoreGames LoadMenu()
	{
		Host.Load("Menu");
		Host.Frame();
		// Host.Frame runs between short sleeps until one of the two request lines has been
		// printed, whether the request succeeded or failed.
		while (!output.ToString().Contains("devlog Data free cash") && !output.ToString().Contains("devlog error getting dggame data"))
		{
			Thread.Sleep(1);
			Host.Frame();
		}
		return Find<IntegerMoreGames>("IntegerMoreGames");
	}

	[Fact]
	public void MoreGamesBridgeCallsReachTheAndroidClassWithTheirArguments()
	{
		IntegerMoreGames more = LoadMenu();
		// Loading the IDs after the menu sets the package and game name to the XML's, which the
		// expected strings contain; the exit test below skips this step and so sees the
		// constructor's package.
		AdIDs.GetAllIDs();
		TakeOutput();
		more.AndroidCallStatic();
		more.AndroidCallNonStatic();
		IntegerMoreGames.Share();
		more.ShowRatePopup();
		more.ShowPromoPopup("50% off");
		more.ShowToast("hello");
		string s = TakeOutput();
		const string jc = "Android: com.bribevia.moregames.webViewClass.";
		Assert.Contains(jc + "showWebView(\"https://games.example/moregames\", \"com.integer.highwaycops\")", s);
		Assert.Contains(jc + "mContext.setupViewStatic()", s);
		Assert.Contains(jc + "nativeshare(\"market://details?id=com.integer.highwaycops\", \"Highway Cops\nCatch the thieves before they get away.\")", s);
		Assert.Contains(jc + "showRatePopup(\"Highway Cops\", \"IntegerMoreGames\", \"RateCallBack\")", s);
		Assert.Contains(jc + "showPromo(\"Highway Cops\", \"IntegerMoreGames\", \"PromoCallBack\", \"50% off\")", s);
		Assert.Contains(jc + "showToastMessage(\"hello\")", s);
	}

	[Fact]
	public void BackOpensTheExitPageThenHidesItAndHidesMoreGamesFirst()
	{
		IntegerMoreGames more = LoadMenu();
		TakeOutput();
		// The first Escape opens the exit page and the second hides it. With both pages flagged,
		// one Escape clears only the more-games flag.
		Host.Key(KeyCode.Escape);
		Assert.True(more.IsExitShowing);
		Assert.EndsWith("webViewClass.showWebView(\"https://games.example/exit\", \"com.pds.oceanrescue\")", TakeOutput().Trim());
		Host.Key(KeyCode.Escape);
		Assert.False(more.IsExitShowing);
		Assert.EndsWith("webViewClass.hideWebView()", TakeOutput().Trim());

		more.IsMoreGamesShowing = true;
		more.IsExitShowing = true;
		Host.Key(KeyCode.Escape);
		Assert.False(more.IsMoreGamesShowing);
		Assert.True(more.IsExitShowing);
		Assert.EndsWith("webViewClass.hideWebView()", TakeOutput().Trim());
	}

	[Fact]
	public void WebViewCloseClearsBothFlagsAndGplusIsHiddenThenShown()
	{
		IntegerMoreGames more = LoadMenu();
		more.IsMoreGamesShowing = more.IsExitShowing = true;
		more.gameObject.SendMessage("unityhideWebView", "");
		Assert.False(more.IsMoreGamesShowing || more.IsExitShowing);

		TakeOutput();
		more.gameObject.SendMessage("unityhideGplus", "");
		// The waits add up to 1.9, 2.1, 2.4 and 2.6 seconds after the message, so the hide falls
		// after 1.9 and by 2.1 seconds, and the show after 2.4 and by 2.6.
		Host.Wait(1.9f);
		Assert.DoesNotContain("GPlus", TakeOutput());
		Host.Wait(0.2f);
		Assert.Contains("GPlus: hide", TakeOutput());
		Host.Wait(0.3f);
		Assert.DoesNotContain("GPlus", TakeOutput());
		Host.Wait(0.2f);
		Assert.Contains("GPlus: show", TakeOutput());
	}
}
