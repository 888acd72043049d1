using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a run of the program on one of the example's scenes, from empty prefs, and plays its first
// frame; commands are the example's.
static class Scene
{
	public static void Start(string name, int width = 800, int height = 480)
	{
		Host.Reset(null);
		Screen.width = width;
		Screen.height = height;
		Application.bundleIdentifier = "com.example.game";
		MainMenuNew.IsSound = true;
		MainMenuNew.Ismusic = true;
		MainMenuScript.controleboolean = true;
		Example.Build(name);
		Host.Frame();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Example.Run(command);
		}
	}

	public static bool Drew(string draw)
	{
		return Host.draws.Contains(draw);
	}
}
