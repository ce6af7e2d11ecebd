// Test base: each test starts with empty saved preferences, all scenes registered, and script
// errors thrown instead of printed.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Host.Rethrow = true;
		PlayerPrefs.UseFile(Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid() + ".prefs"));
		Scenes.RegisterAll();
		HighwayMenu.PoliceCarNumber = 0;
		HighwayMenu.CarsBuyed = new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		HighwayMenu.callstore = false;
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>The centre of a GUITexture on screen, where a tap hits it.</summary>
	protected static void TapOn(string name)
	{
		Rect r = Find<GUITexture>(name).GetScreenRect();
		Host.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}
}
