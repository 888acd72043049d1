/*
 * Draws the main menu with the immediate-mode GUI. Start runs preference setup once per run,
 * guarded by a static flag. It then loads textures from Resources into the button styles and sizes
 * rects from an 800x480 design layout through GetWidth and GetHeight. Each OnGUI pass draws one of
 * three screens, chosen by iscontrole and isQuit: steering settings, the quit dialog, or the menu
 * itself. Update flips isQuit on Escape, while the buttons set these flags and write the Steering
 * and music preferences, saving after every change.
 */
using UnityEngine;

using System.Collections;

using UnityScript.Lang;

using System.Collections.Generic;

[System.Serializable]
public class MainMenuScript : MonoBehaviour
{

	private Texture2D backgroundScreen1;
	private Texture2D settingsMenubg;
	private Texture2D Quitbg;
	public GUIStyle playStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreStyle;
	public GUIStyle SoundOn;
	public GUIStyle SoundOff;
	public GUIStyle settingbtn;
	public GUIStyle steeringtexture;
	public GUIStyle tiltTEXTURE;
	public GUIStyle tiltTEXTUREselected;
	public GUIStyle steeringtextureselcted;
	public GUIStyle backtaxture;
	public GUIStyle Quittaxture;
	public GUIStyle TryMetaxture;
	public GUIStyle ButtonSteer;
	public GUIStyle ButtonSteerDis;
	private Rect backgroundScreenPos1;
	private Rect playPos;
	private Rect ratePos;
	private Rect morePos;
	/// <summary>
	/// True while the steering settings screen is shown; the settings button sets it and the back
	/// button clears it.
	/// </summary>
	private bool iscontrole;
	/// <summary>
	/// True while the quit dialog is shown; Escape toggles it in Update, and either dialog button
	/// clears it.
	/// </summary>
	private bool isQuit;
	/// <summary>
	/// Static, so once the first Start of a run sets it false, later loads of the menu skip the
	/// preference setup.
	/// </summary>
	[System.NonSerialized]
	public static bool controleboolean = true;

	public virtual void  Start()
	{
		// Time.timeScale persists across scene loads, so this returns the menu to normal speed
		// whatever the previous scene left.
		Time.timeScale = 1;
		if (controleboolean) {
			// This runs once per run, so the steering choice starts at Button each run whatever
			// was saved before.
			PlayerPrefs.SetString ("Steering", "Button");
			PlayerPrefs.Save ();
			// Only an unset or unrecognised value is replaced; a saved "On" or "off" is kept, and a
			// saved "off" mutes the listener. Note the casing: "On" and lowercase "off" are the only
			// values the sound buttons react to.
			if (PlayerPrefs.GetString ("music") != "On" && PlayerPrefs.GetString ("music") != "off") {
				PlayerPrefs.SetString ("music", "On");
				PlayerPrefs.Save ();
				AudioListener.volume = 1f;
			} else if (PlayerPrefs.GetString ("music") == "off")
				AudioListener.volume = 0;
			controleboolean = false;
		}
		// Resources.Load returns null for a path it cannot find, which leaves that texture or
		// style background empty instead of throwing.
		backgroundScreen1 = (Texture2D)(Resources.Load ("MainMenu/bg"));
		settingsMenubg = (Texture2D)(Resources.Load ("MainMenu/sitting bg"));
		Quitbg = (Texture2D)(Resources.Load ("MainMenu/WantExit"));
		// Each style gets one image for normal, hover and active, so a button looks the same while
		// touched. Quittaxture and TryMetaxture are not assigned here and keep their inspector
		// values.
		steeringtexture.normal.background = (Texture2D)(Resources.Load ("MainMenu/Control_Slim_off 1"));
		steeringtexture.hover.background = (Texture2D)(Resources.Load ("MainMenu/Control_Slim_off 1"));
		steeringtexture.active.background = (Texture2D)(Resources.Load ("MainMenu/Control_Slim_off 1"));
		steeringtextureselcted.normal.background = (Texture2D)(Resources.Load ("MainMenu/Control_Slim_on 1"));
		steeringtextureselcted.hover.background = (Texture2D)(Resources.Load ("MainMenu/Control_Slim_on 1"));
		steeringtextureselcted.active.background = (Texture2D)(Resources.Load ("MainMenu/Control_Slim_on 1"));
		backtaxture.normal.background = (Texture2D)(Resources.Load ("back"));
		backtaxture.hover.background = (Texture2D)(Resources.Load ("back"));
		backtaxture.active.background = (Texture2D)(Resources.Load ("back"));
		tiltTEXTURE.normal.background = (Texture2D)(Resources.Load ("MainMenu/Control_tilt_off 1"));
		tiltTEXTURE.hover.background = (Texture2D)(Resources.Load ("MainMenu/Control_tilt_off 1"));
		tiltTEXTURE.active.background = (Texture2D)(Resources.Load ("MainMenu/Control_tilt_off 1"));
		tiltTEXTUREselected.normal.background = (Texture2D)(Resources.Load ("MainMenu/Control_tilt_on 1"));
		tiltTEXTUREselected.hover.background = (Texture2D)(Resources.Load ("MainMenu/Control_tilt_on 1"));
		tiltTEXTUREselected.active.background = (Texture2D)(Resources.Load ("MainMenu/Control_tilt_on 1"));
		ButtonSteer.normal.background = (Texture2D)(Resources.Load ("MainMenu/Button"));
		ButtonSteer.hover.background = (Texture2D)(Resources.Load ("MainMenu/Button"));
		ButtonSteer.active.background = (Texture2D)(Resources.Load ("MainMenu/Button"));
		ButtonSteerDis.normal.background = (Texture2D)(Resources.Load ("MainMenu/ButtonDisabled"));
		ButtonSteerDis.hover.background = (Texture2D)(Resources.Load ("MainMenu/ButtonDisabled"));
		ButtonSteerDis.active.background = (Texture2D)(Resources.Load ("MainMenu/ButtonDisabled"));
		settingbtn.normal.background = (Texture2D)(Resources.Load ("MainMenu/Setting_off"));
		settingbtn.hover.background = (Texture2D)(Resources.Load ("MainMenu/Setting_off"));
		settingbtn.active.background = (Texture2D)(Resources.Load ("MainMenu/Setting_off"));
		playStyle.normal.background = (Texture2D)(Resources.Load ("MainMenu/Play"));
		playStyle.hover.background = (Texture2D)(Resources.Load ("MainMenu/Play"));
		playStyle.active.background = (Texture2D)(Resources.Load ("MainMenu/Play"));
		rateStyle.normal.background = (Texture2D)(Resources.Load ("MainMenu/Share"));
		rateStyle.hover.background = (Texture2D)(Resources.Load ("MainMenu/Share"));
		rateStyle.active.background = (Texture2D)(Resources.Load ("MainMenu/Share"));
		moreStyle.normal.background = (Texture2D)(Resources.Load ("MainMenu/more"));
		moreStyle.hover.background = (Texture2D)(Resources.Load ("MainMenu/more"));
		moreStyle.active.background = (Texture2D)(Resources.Load ("MainMenu/more"));
		// These rects are computed once, from the 800x480 layout. A later screen size change does
		// not reach them, unlike the rects built inside the draw methods on every pass.
		backgroundScreenPos1 = new Rect (0, 0, GetWidth (800), GetHeight (480));
		playPos = new Rect (GetWidth (550), GetHeight (360), GetWidth (210), GetHeight (70));
		ratePos = new Rect (GetWidth (40), GetHeight (280), GetWidth (180), GetHeight (60));
		morePos = new Rect (GetWidth (40), GetHeight (360), GetWidth (180), GetHeight (60));
		isQuit = false;
	}

	public virtual void  Update()
	{
		// Each release of Escape toggles the quit dialog; on Android the back key arrives as
		// Escape.
		if (Input.GetKeyUp (KeyCode.Escape) && !isQuit)
			isQuit = true;
		else if (Input.GetKeyUp (KeyCode.Escape) && isQuit)
			isQuit = false;
	}
	public virtual void OnGUI ()
	{
		// Settings take priority: if Escape sets isQuit while settings are open, the dialog
		// appears only after back is pressed.
		if (iscontrole)
			showcontrole ();
		else if (isQuit)
			Quit ();
		else
			showGUI ();
	}

	public virtual void Quit ()
	{
		// The dialog image covers the screen, and its two buttons sit side by side at 25% and 55%
		// of the width, 55% down.
		GUI.DrawTexture (new Rect (0, 0, GetWidth (800), GetHeight (480)), Quitbg);
		if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.125f), "", Quittaxture)) {
			isQuit = false;
			Application.Quit ();	
		}
		if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.125f), "", TryMetaxture))
			isQuit = false;
	}

	public virtual void showcontrole ()
	{
		// The three options fill columns starting at 5%, 35% and 65% of the width. The saved
		// choice gets its selected style, and the others get their plain ones.
		GUI.DrawTexture (new Rect (0, 0, GetWidth (800), GetHeight (480)), settingsMenubg);
		if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.125f), "", backtaxture))
			iscontrole = false;	

		// A click saves at once and the next pass reads the new value, so the highlight moves on
		// the following frame. If Steering holds any other value, only the background and the back
		// button are drawn.
		if (PlayerPrefs.GetString ("Steering") == "Steer") {
			// The Box is drawn before the button at the same rect, so it sits behind it.
			GUI.Box (new Rect (Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "");
			if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", steeringtextureselcted)) {
				PlayerPrefs.SetString ("Steering", "Steer");
				PlayerPrefs.Save ();
			}
			GUI.Box (new Rect (Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "");
			if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", tiltTEXTURE)) {
				PlayerPrefs.SetString ("Steering", "Tilt");
				PlayerPrefs.Save ();
			}
			GUI.Box (new Rect (Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "");
			// This branch pairs the selected Steer option with the disabled-look Button style, as
			// the Tilt branch does.
			if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", ButtonSteerDis)) {
				PlayerPrefs.SetString ("Steering", "Button");
				PlayerPrefs.Save ();
			}
		} else if (PlayerPrefs.GetString ("Steering") == "Tilt") {
			if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", steeringtexture)) {
				PlayerPrefs.SetString ("Steering", "Steer");
				PlayerPrefs.Save ();
			}
			GUI.Box (new Rect (Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "");
			if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", tiltTEXTUREselected)) {
				PlayerPrefs.SetString ("Steering", "Tilt");
				PlayerPrefs.Save ();
			}
			if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", ButtonSteerDis)) {
				PlayerPrefs.SetString ("Steering", "Button");
				PlayerPrefs.Save ();
			}
		} else if (PlayerPrefs.GetString ("Steering") == "Button") {
			if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", steeringtexture)) {
				PlayerPrefs.SetString ("Steering", "Steer");
				PlayerPrefs.Save ();
			}
			GUI.Box (new Rect (Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "");
			if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", tiltTEXTURE)) {
				PlayerPrefs.SetString ("Steering", "Tilt");
				PlayerPrefs.Save ();
			}
			if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.3f), "", ButtonSteer)) {
				PlayerPrefs.SetString ("Steering", "Button");
				PlayerPrefs.Save ();
			}
		}
		
	}
	public virtual void showGUI ()
	{
		GUI.DrawTexture (backgroundScreenPos1, backgroundScreen1);
		// Both sides use Screen.width, so the settings and sound buttons stay square, for example
		// 128x128 on a 1280-wide screen.
		if (GUI.Button (new Rect (Screen.width * 0.72f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.1f), "", settingbtn))
			iscontrole = true;
		if (GUI.Button (playPos, "", playStyle)) {
			// StartCoroutine runs Load up to its first yield before returning, so the activity
			// indicator starts before the scene load call.
			StartCoroutine(Load());
			Application.LoadLevel ("LevelSelector");
		}
		if (GUI.Button (ratePos, "", rateStyle)) {
			// Builds the store page address from this app's bundle identifier.
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
		}
		if (GUI.Button (morePos, "", moreStyle))
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
		// The preference is tested before GUI.Button, so only the matching sound button is drawn;
		// if music holds another value, neither appears.
		if (PlayerPrefs.GetString ("music") == "off" && GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.1f), "", SoundOff)) {
			PlayerPrefs.SetString ("music", "On");
			PlayerPrefs.Save ();
			// Volume follows the pref: set here when toggled, and in Start on the session's first
			// menu load.
			AudioListener.volume = 1f;
		}
		if (PlayerPrefs.GetString ("music") == "On" && GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.1f), "", SoundOn)) {
			PlayerPrefs.SetString ("music", "off");
			PlayerPrefs.Save ();
			AudioListener.volume = 0;
		
		}
	}
	public virtual int GetHeight (float value)
	{
		// Maps a coordinate on the 480-high design to the screen: value 360 on a 720-high screen
		// gives percent 75 and a result of 540.
		float percent = value * 100 / 480;
		// The scaled float is converted to an int for use in Rect values.
		return UnityBuiltins.parseInt (Screen.height * percent / 100);
	}
	public virtual int GetWidth (float value)
	{
		// Does the same scaling against the 800-wide design: value 550 on a 1280-wide screen gives
		// 68.75 percent and 880.
		float percent = value * 100 / 800;
		return UnityBuiltins.parseInt (Screen.width * percent / 100);
	}
	public virtual IEnumerator Load ()
	{
		// Chooses the large spinner style before starting it; Handheld calls act only on handheld
		// platforms.
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0);
	}
    public virtual void Main()
    {
    }
	public MainMenuScript ()
	{
	}
}
