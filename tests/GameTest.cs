// Test base: each test starts with empty saved preferences, all scenes registered, ads not removed,
// and script errors thrown instead of printed.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Host.Rethrow = true;
		PlayerPrefs.UseFile(prefsFile);
		Scenes.RegisterAll();
		typeof(PromiseAdsManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		HighwayMenu.PoliceCarNumber = 0;
		HighwayMenu.CarsBuyed = new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		HighwayMenu.callstore = false;
		Loading.loadNow = false;
	}

	public virtual void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}

	/// <summary>From now on, what the game prints is kept here.</summary>
	protected StringWriter CaptureOutput()
	{
		var w = new StringWriter();
		Console.SetOut(w);
		return w;
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>The centre of a GUITexture on screen, where a tap hits it.</summary>
	protected static void TapOn(string name)
	{
		Rect r = Find<GUITexture>(name).GetScreenRect();
		Host.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}
}
