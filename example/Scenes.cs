using System;
using System.IO;
using EngineStandIn;

/// <summary>
/// The engine's build settings: where the game's data lies and which scenes the build holds
/// ("MenuScene" 0, "LoadingScene" 1, "GameScene" 2), each with the code that builds it.
/// </summary>
public static class Scenes
{
	/// <summary>Call after Host.Reset().</summary>
	public static void Setup()
	{
		string data = Path.Combine(AppContext.BaseDirectory, "Data");
		Host.DataPath = data;
		Host.StreamingAssetsPath = Path.Combine(data, "StreamingAssets");
		Host.ResourcesFolders.Clear();
		Host.ResourcesFolders.Add(Path.Combine(data, "Resources"));

		Host.RegisterScene("MenuScene", 0, MenuSceneBuilder.BuildMenu);
		Host.RegisterScene("LoadingScene", 1, MenuSceneBuilder.BuildLoading);
		Host.RegisterScene("GameScene", 2, GameSceneBuilder.Build);
	}
}
