/*
 * Plays the two main menus through the example's commands, from empty prefs at 800x480 unless a
 * test names a size, and checks what each screen draws, what it stores in prefs and which lines it
 * logs for quitting, loading a level, opening the store page and sound. Each click lands inside a
 * rectangle read from the draw records, which list x, y, width and height. Every command runs a
 * frame, so each click is looked for among the buttons of the screen that the previous frame left.
 */
using UnityEngine;
using Xunit;

public class MainMenuNewTests
{
	[Fact]
	public void SettingsStoresMusicAndSteeringThenGoesBack()
	{
		Scene.Start("MainMenuNew");
		Scene.Run("click 300 350");
		Assert.True(Scene.Drew("DrawTexture MainMenu/Settings (0, 0, 800, 480)"));
		// The second click of each pair only hits once the first one's frame has shown the next
		// screen.
		Scene.Run("click 460 170", "click 290 290");
		Assert.Equal("off", PlayerPrefs.GetString("music"));
		Assert.Equal("Steer", PlayerPrefs.GetString("Steering"));
		Scene.Run("click 460 170", "click 400 290", "click 110 70");
		Assert.Equal("On", PlayerPrefs.GetString("music"));
		Assert.Equal("Button", PlayerPrefs.GetString("Steering"));
		Assert.True(Scene.Drew("DrawTexture MainMenu/bg (0, 0, 800, 480)"));
	}

	[Fact]
	public void AboutAndBack()
	{
		Scene.Start("MainMenuNew");
		Scene.Run("click 370 370");
		// The about screen draws exactly its picture and a back button at (10, 438, 104, 39); the
		// click at 50, 450 falls inside that button.
		Assert.Equal(new[] { "DrawTexture aboutus (0, 0, 800, 480)", "Button back (10, 438, 104, 39)" }, Host.draws);
		Scene.Run("click 50 450");
		Assert.True(Scene.Drew("DrawTexture MainMenu/bg (0, 0, 800, 480)"));
	}

	[Theory]
	[InlineData("key Escape")]
	[InlineData("click 750 430")]
	public void EscapeAndExitOpenTheExitPromptWhoseQuitQuits(string open)
	{
		Scene.Start("MainMenuNew");
		Scene.Run(open);
		Assert.True(Scene.Drew("DrawTexture MainMenu/Exitbg (0, 0, 800, 480)"));
		// The Start button's draw is missing, so the menu under the exit prompt isn't drawn while
		// it shows.
		Assert.DoesNotContain("Button MainMenu/Start-off (150, 135, 120, 135)", Host.draws);
		Scene.Run("click 250 370");
		Assert.Contains("Quit", Host.log);
	}

	[Fact]
	public void PlayLoadsTheLevelMenu()
	{
		Scene.Start("MainMenuNew");
		Scene.Run("click 200 200");
		Assert.Contains("LoadLevel levelmanue", Host.log);
	}

	[Fact]
	public void RateOpensTheGamesStorePage()
	{
		Scene.Start("MainMenuNew");
		Scene.Run("click 100 350");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", Host.log);
	}

	[Fact]
	public void SoundButtonStopsTheMenuAudio()
	{
		Scene.Start("MainMenuNew");
		Scene.Run("click 760 390");
		// Taken as the last log line, so the stop comes after anything logged earlier in the run.
		Assert.Equal("AudioSource MainMenu stops", Host.log[Host.log.Count - 1]);
	}
}

public class MainMenuScriptTests
{
	[Fact]
	public void FirstStartStoresButtonSteeringAndMusicOn()
	{
		Scene.Start("MainMenuScript");
		Assert.Equal("Button", PlayerPrefs.GetString("Steering"));
		Assert.Equal("On", PlayerPrefs.GetString("music"));
	}

	[Fact]
	public void ControlsScreenStoresTilt()
	{
		Scene.Start("MainMenuScript");
		Scene.Run("click 600 100");
		Assert.True(Scene.Drew("DrawTexture MainMenu/sitting bg (0, 0, 800, 480)"));
		Scene.Run("click 300 250");
		Assert.Equal("Tilt", PlayerPrefs.GetString("Steering"));
	}

	[Fact]
	public void SoundButtonTurnsMusicOff()
	{
		Scene.Start("MainMenuScript");
		Scene.Run("click 700 100");
		Assert.Equal("off", PlayerPrefs.GetString("music"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void EscapeOpensTheQuitPromptWhoseQuitQuits()
	{
		Scene.Start("MainMenuScript");
		Scene.Run("key Escape");
		Assert.True(Scene.Drew("DrawTexture MainMenu/WantExit (0, 0, 800, 480)"));
		Scene.Run("click 250 280");
		Assert.Contains("Quit", Host.log);
	}

	[Fact]
	public void PlayStartsTheIndicatorAndLoadsTheLevelSelector()
	{
		Scene.Start("MainMenuScript");
		Scene.Run("click 600 380");
		// Reset empties the log, so these three lines, in this order, are all that the start and
		// the click print.
		Assert.Equal(new[] { "Handheld activity indicator style Large", "Handheld activity indicator started", "LoadLevel LevelSelector" }, Host.log);
	}

	[Fact]
	public void RateOpensTheGamesStorePage()
	{
		Scene.Start("MainMenuScript");
		Scene.Run("click 100 300");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", Host.log);
	}

	[Fact]
	public void FirstStartResetHappensOnceARunAndKeepsAndAppliesASavedMusicOff()
	{
		// Prefs are set before the script starts, as if saved by an earlier run, and the script is
		// built twice in one run: the first start puts back Button but keeps music off and mutes
		// the listener, and the second start leaves Tilt alone.
		Host.Reset(null);
		PlayerPrefs.SetString("music", "off");
		PlayerPrefs.SetString("Steering", "Steer");
		MainMenuScript.controleboolean = true;
		Example.Build("MainMenuScript");
		Host.Frame();
		Assert.Equal("Button", PlayerPrefs.GetString("Steering"));
		Assert.Equal("off", PlayerPrefs.GetString("music"));
		Assert.Equal(0, AudioListener.volume);
		PlayerPrefs.SetString("Steering", "Tilt");
		Example.Build("MainMenuScript");
		Host.Frame();
		Assert.Equal("Tilt", PlayerPrefs.GetString("Steering"));
	}

	[Fact]
	public void UnknownSteeringLeavesOnlyBackOnTheControlsScreen()
	{
		Scene.Start("MainMenuScript");
		PlayerPrefs.SetString("Steering", "button");
		Scene.Run("click 600 100");
		// A Steering value that the screen doesn't know, here lowercase "button", draws no choice:
		// only the background and the back button are drawn.
		Assert.Equal(new[] { "DrawTexture MainMenu/sitting bg (0, 0, 800, 480)", "Button back (32, 384, 160, 60)" }, Host.draws);
	}
}

public class LayoutTests
{
	// 150 and 120 of 800 scale to 240 and 192 of 1280; 135 of 480 is 202.5 of 720, cut to 202.
	[Theory]
	[InlineData("MainMenuNew", "Button MainMenu/Start-off (240, 202, 192, 202)")]
	[InlineData("MainMenuScript", "Button MainMenu/more (64, 540, 288, 90)")]
	public void LayoutScalesTo1280x720(string menu, string draw)
	{
		// The same rule takes "more" from (40, 360, 180, 60) at 800x480 to (64, 540, 288, 90),
		// scaling x by 1.6 and y by 1.5.
		Scene.Start(menu, 1280, 720);
		Assert.True(Scene.Drew(draw));
	}
}
