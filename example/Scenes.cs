// The host's part: every scene of the game, registered by name. Each scene is built in its own file.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Host.Register("Menu", Menu);
		RegisterSplash();
		RegisterLoading();
		RegisterRun();
		RegisterCarSelection();
		RegisterTitle();
		RegisterOptions();
		RegisterStore();
	}

	static partial void RegisterSplash();
	static partial void RegisterLoading();
	static partial void RegisterRun();
	static partial void RegisterCarSelection();
	static partial void RegisterTitle();
	static partial void RegisterOptions();
	static partial void RegisterStore();
}
