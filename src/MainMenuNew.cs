/*
 * Draws the main menu with immediate-mode GUI and sends clicks to scenes, store pages, settings
 * and quitting. Start loads the textures from Resources, fills the GUIStyle backgrounds and scales
 * fixed rectangles from an 800 by 480 layout to the current screen. On each pass OnGUI picks one
 * of three screens from showAbout and Issetting, and the main screen also checks isExit; buttons
 * and the Escape key flip these flags. Sound and music choices live in static fields, and the
 * steering and music choices are also written to PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MainMenuNew : MonoBehaviour
{
	/// <summary>
	/// Static, so the choice outlasts this component and carries over when the menu scene loads
	/// again in the same run; Start uses it to play or stop the menu's AudioSource.
	/// </summary>
	[NonSerialized]
	public static bool IsSound = true;

	/// <summary>
	/// Only the settings screen changes this, and it writes the music preference at the same time;
	/// it is not read back from PlayerPrefs here.
	/// </summary>
	[NonSerialized]
	public static bool Ismusic = true;

	/// <summary>
	/// For the textures that Start loads from Resources, the loaded texture replaces whatever was
	/// assigned in the inspector.
	/// </summary>
	public Texture2D backgroundScreen1;

	public Texture2D backgroundScreen2;

	public Texture2D backgroundScreen3;

	public Texture2D exitbg;

	public Texture2D logo;

	public Texture2D logo1;

	public Texture2D bottomLine;

	public Texture2D Settingbg;

	public Texture2D aboutUs;

	/// <summary>
	/// These styles must exist as serialized objects, because Start only swaps their background
	/// textures; fonts, padding and other settings come from the inspector.
	/// </summary>
	public GUIStyle playStyle;

	public GUIStyle rateStyle;

	public GUIStyle moreStyle;

	public GUIStyle aboutStyle;

	public GUIStyle exitStyle;

	public GUIStyle backStyle;

	public GUIStyle soundon;

	public GUIStyle backButtonStyle;

	public GUIStyle soundoff;

	public GUIStyle TryStyle;

	public GUIStyle CrossStyle;

	public GUIStyle quitStyle;

	public GUIStyle steer;

	public GUIStyle button;

	public GUIStyle titlt;

	public GUIStyle musicon;

	public GUIStyle musicoff;

	public GUIStyle Setting;

	/// <summary>
	/// The rectangles that Start assigns are in screen pixels and are scaled only once, so they
	/// keep their size if the screen changes afterwards.
	/// </summary>
	public Rect backgroundScreenPos1;

	public Rect backgroundScreenPos2;

	public Rect backgroundScreenPos3;

	public Rect logoPos;

	public Rect logoPos1;

	public Rect bottomLinePos;

	public Rect menuPos;

	public Rect playPos;

	public Rect ratePos;

	public Rect morePos;

	public Rect aboutCPos;

	public Rect exitPos;

	public Rect aboutPos;

	public Rect backPos;

	public Rect soundpos;

	public Rect Exitbgrect;

	public Rect TrymePos;

	public Rect Crosspos;

	public Rect Quitpos;

	/// <summary>
	/// Selects the settings screen in OnGUI; the settings button sets it and that screen's back
	/// button clears it.
	/// </summary>
	private bool Issetting;

	public bool showAbout;

	/// <summary>
	/// Escape toggles this and the exit button sets it; while it is true the main buttons are
	/// hidden and the quit overlay is drawn.
	/// </summary>
	public bool isExit;

	public MainMenuNew()
	{
	}

	public virtual void Start()
	{
		// Clears the audio pause, which is global to the application rather than tied to a scene.
		AudioListener.pause = false;
		backgroundScreen1 = (Texture2D)Resources.Load("MainMenu/bg");
		exitbg = (Texture2D)Resources.Load("MainMenu/Exitbg");
		logo = (Texture2D)Resources.Load("MainMenu/Title");
		aboutUs = (Texture2D)Resources.Load("aboutus");
		Settingbg = (Texture2D)Resources.Load("MainMenu/Settings");
		playStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Start-off");
		playStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Start-on");
		playStyle.active.background = (Texture2D)Resources.Load("MainMenu/Start-on");
		rateStyle.normal.background = (Texture2D)Resources.Load("MainMenu/rate-off");
		rateStyle.hover.background = (Texture2D)Resources.Load("MainMenu/rate-on");
		rateStyle.active.background = (Texture2D)Resources.Load("MainMenu/Srate-on");
		moreStyle.normal.background = (Texture2D)Resources.Load("MainMenu/more-games_off");
		moreStyle.hover.background = (Texture2D)Resources.Load("MainMenu/more-games_on");
		moreStyle.active.background = (Texture2D)Resources.Load("MainMenu/more-games_on");
		aboutStyle.normal.background = (Texture2D)Resources.Load("MainMenu/about_off");
		aboutStyle.hover.background = (Texture2D)Resources.Load("MainMenu/about_on");
		aboutStyle.active.background = (Texture2D)Resources.Load("MainMenu/Sabout_on");
		exitStyle.normal.background = (Texture2D)Resources.Load("MainMenu/exit-off");
		exitStyle.hover.background = (Texture2D)Resources.Load("MainMenu/exit-on");
		exitStyle.active.background = (Texture2D)Resources.Load("MainMenu/exit-on");
		backStyle.normal.background = (Texture2D)Resources.Load("back");
		backStyle.hover.background = (Texture2D)Resources.Load("back-on");
		backStyle.active.background = (Texture2D)Resources.Load("back-on");
		quitStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Quit");
		quitStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Quit_h");
		quitStyle.active.background = (Texture2D)Resources.Load("MainMenu/Quit_h");
		CrossStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Cross");
		CrossStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Cross");
		CrossStyle.active.background = (Texture2D)Resources.Load("MainMenu/Cross");
		TryStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Try-Me");
		TryStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Tryme_h");
		TryStyle.active.background = (Texture2D)Resources.Load("MainMenu/Tryme_h");
		soundon.normal.background = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundon.hover.background = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundon.active.background = (Texture2D)Resources.Load("MainMenu/Sound-on");
		soundoff.normal.background = (Texture2D)Resources.Load("MainMenu/Sound-off");
		soundoff.hover.background = (Texture2D)Resources.Load("MainMenu/Sound-off");
		soundoff.active.background = (Texture2D)Resources.Load("MainMenu/Sound-off");
		musicon.normal.background = (Texture2D)Resources.Load("MainMenu/music_on");
		musicon.hover.background = (Texture2D)Resources.Load("MainMenu/music_on");
		musicon.active.background = (Texture2D)Resources.Load("MainMenu/music_on");
		musicoff.normal.background = (Texture2D)Resources.Load("MainMenu/music_off");
		musicoff.hover.background = (Texture2D)Resources.Load("MainMenu/music_off");
		musicoff.active.background = (Texture2D)Resources.Load("MainMenu/music_off");
		steer.normal.background = (Texture2D)Resources.Load("MainMenu/Steering");
		steer.hover.background = (Texture2D)Resources.Load("MainMenu/Steering");
		steer.active.background = (Texture2D)Resources.Load("MainMenu/Steering");
		button.normal.background = (Texture2D)Resources.Load("MainMenu/Buttons");
		button.hover.background = (Texture2D)Resources.Load("MainMenu/Buttons");
		button.active.background = (Texture2D)Resources.Load("MainMenu/Buttons");
		titlt.normal.background = (Texture2D)Resources.Load("MainMenu/Tilt");
		titlt.hover.background = (Texture2D)Resources.Load("MainMenu/Tilt");
		titlt.active.background = (Texture2D)Resources.Load("MainMenu/Tilt");
		backButtonStyle.normal.background = (Texture2D)Resources.Load("LevelsMenu/back");
		backButtonStyle.hover.background = (Texture2D)Resources.Load("LevelsMenu/Back_h");
		backButtonStyle.active.background = (Texture2D)Resources.Load("LevelsMenu/Back_h");
		Setting.normal.background = (Texture2D)Resources.Load("MainMenu/setting");
		Setting.hover.background = (Texture2D)Resources.Load("MainMenu/setting_click");
		Setting.active.background = (Texture2D)Resources.Load("MainMenu/setting_click");
		// Every layout value is given in 800 by 480 units and is converted through GetWidth and
		// GetHeight.
		backgroundScreenPos1 = new Rect(0, 0, GetWidth(800), GetHeight(480));
		Exitbgrect = new Rect(0, 0, GetWidth(800), GetHeight(480));
		soundpos = new Rect(GetWidth(730), GetHeight(360), GetWidth(60), GetHeight(60));
		logoPos = new Rect(GetWidth(50), GetHeight(0), GetWidth(250), GetHeight(180));
		playPos = new Rect(GetWidth(150), GetHeight(135), GetWidth(120), GetHeight(135));
		ratePos = new Rect(GetWidth(70), GetHeight(320), GetWidth(80), GetHeight(90));
		morePos = new Rect(GetWidth(170), GetHeight(320), GetWidth(80), GetHeight(90));
		aboutPos = new Rect(GetWidth(112), GetHeight(350), GetWidth(280), GetHeight(59));
		TrymePos = new Rect(GetWidth(460), GetHeight(350), GetWidth(150), GetHeight(59));
		Crosspos = new Rect(GetWidth(700), GetHeight(40), GetWidth(50), GetHeight(50));
		Quitpos = new Rect(GetWidth(210), GetHeight(350), GetWidth(150), GetHeight(59));
		exitPos = new Rect(GetWidth(720), GetHeight(400), GetWidth(72), GetHeight(72));
		aboutCPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
		backPos = new Rect(GetWidth(10), GetHeight(438), GetWidth(104), GetHeight(40));
		// Requires an AudioSource on this object; the static IsSound keeps the last on/off choice
		// when the menu is loaded again.
		if (IsSound)
		{
			GetComponent<AudioSource>().Play();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
	}

	public virtual void OnEnable()
	{
	}

	public virtual void Update()
	{
		// This runs whatever screen is shown, including about and settings, so the overlay's state
		// can change there and appear on return to the main screen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isExit = !isExit;
			print(isExit);
		}
	}

	public virtual void OnGUI()
	{
		// About takes precedence over settings, and settings over the main screen, so only one
		// screen is drawn per pass.
		if (showAbout)
		{
			showAboutWindow();
		}
		else if (Issetting)
		{
			SettingGui();
		}
		else
		{
			showGUI();
		}
	}

	public virtual void SettingGui()
	{
		GUI.DrawTexture(new Rect(0, 0, GetWidth(800), GetHeight(480)), Settingbg);
		// One of the two music buttons is drawn at the same spot, chosen by the current Ismusic
		// value; a click flips the value and saves the preference at once.
		if (Ismusic && GUI.Button(new Rect(GetWidth(450), GetHeight(155), GetWidth(40), GetHeight(40)), string.Empty, musicon))
		{
			Ismusic = false;
			PlayerPrefs.SetString("music", "off");
			PlayerPrefs.Save();
		}
		if (!Ismusic && GUI.Button(new Rect(GetWidth(450), GetHeight(155), GetWidth(40), GetHeight(40)), string.Empty, musicoff))
		{
			Ismusic = true;
			PlayerPrefs.SetString("music", "On");
			PlayerPrefs.Save();
		}
		// The three steering buttons only write the Steering preference; nothing on screen shows
		// which one is selected.
		if (GUI.Button(new Rect(GetWidth(250), GetHeight(270), GetWidth(80), GetHeight(40)), string.Empty, steer))
		{
			PlayerPrefs.SetString("Steering", "Steer");
			PlayerPrefs.Save();
		}
		if (GUI.Button(new Rect(GetWidth(365), GetHeight(270), GetWidth(80), GetHeight(40)), string.Empty, button))
		{
			PlayerPrefs.SetString("Steering", "Button");
			PlayerPrefs.Save();
		}
		if (GUI.Button(new Rect(GetWidth(480), GetHeight(270), GetWidth(80), GetHeight(40)), string.Empty, titlt))
		{
			PlayerPrefs.SetString("Steering", "Tilt");
			PlayerPrefs.Save();
		}
		// The rectangles here are rebuilt on every GUI pass from the 800 by 480 layout, unlike the
		// ones cached in Start.
		if (GUI.Button(new Rect(GetWidth(90), GetHeight(50), GetWidth(40), GetHeight(45)), string.Empty, backButtonStyle))
		{
			Issetting = false;
		}
	}

	public virtual void showGUI()
	{
		GUI.DrawTexture(backgroundScreenPos1, backgroundScreen1);
		// The sound toggle works even while the quit overlay is up, because it sits outside the
		// isExit check.
		if (IsSound && GUI.Button(soundpos, string.Empty, soundon))
		{
			IsSound = false;
			GetComponent<AudioSource>().Stop();
		}
		if (!IsSound && GUI.Button(soundpos, string.Empty, soundoff))
		{
			IsSound = true;
			GetComponent<AudioSource>().Play();
		}
		// The menu buttons respond only while the quit overlay is hidden.
		if (!isExit)
		{
			if (GUI.Button(playPos, string.Empty, playStyle))
			{
				// Loads the scene named levelmanue by name, so that scene has to be included in
				// the build settings.
				Application.LoadLevel("levelmanue");
			}
			if (GUI.Button(new Rect(GetWidth(280), GetHeight(320), GetWidth(80), GetHeight(90)), string.Empty, Setting))
			{
				Issetting = true;
			}
			if (GUI.Button(ratePos, string.Empty, rateStyle))
			{
				// Opens the store page for this app, built from its bundle identifier.
				Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
			}
			if (GUI.Button(morePos, string.Empty, moreStyle))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			}
			if (GUI.Button(aboutPos, string.Empty, aboutStyle))
			{
				showAbout = true;
			}
			if (GUI.Button(exitPos, string.Empty, exitStyle))
			{
				isExit = true;
			}
		}
		// The overlay texture covers the whole screen, on top of the background drawn earlier in
		// the same pass.
		if (isExit)
		{
			GUI.DrawTexture(Exitbgrect, exitbg);
			if (GUI.Button(Quitpos, string.Empty, quitStyle))
			{
				// Application.Quit is ignored in the editor, but the print still runs.
				Application.Quit();
				print("quit");
			}
			if (GUI.Button(TrymePos, string.Empty, TryStyle))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame");
			}
		}
	}

	public virtual void showAboutWindow()
	{
		GUI.DrawTexture(aboutCPos, aboutUs);
		// Clearing showAbout brings back the main screen on the next GUI pass.
		if (GUI.Button(backPos, string.Empty, backStyle))
		{
			showAbout = false;
		}
	}

	public virtual int GetHeight(float value)
	{
		// Scales a y value from the 480-pixel reference height: with Screen.height 1080, the value
		// 240 becomes 50 percent and then 540 pixels.
		float percent = value * 100 / 480;
		return UnityBuiltins.parseInt(Screen.height * percent / 100);
	}

	public virtual int GetWidth(float value)
	{
		// The same scaling against an 800-pixel reference width: with Screen.width 1280, the value
		// 150 gives 18.75 percent and then 240 pixels.
		float percent = value * 100 / 800;
		return UnityBuiltins.parseInt(Screen.width * percent / 100);
	}

	/// <summary>
	/// Writes the default preferences, "Button" steering and music "On", saving after each key.
	/// </summary>
	public virtual void Main()
	{
		PlayerPrefs.SetString("Steering", "Button");
		PlayerPrefs.Save();
		PlayerPrefs.SetString("music", "On");
		PlayerPrefs.Save();
	}
}
