/*
 * Draws the game's main menu with Unity's immediate-mode GUI and switches among a main, settings,
 * help and exit-confirmation screen using three bool flags that the buttons set and clear. The
 * main screen shows only while all three flags are false. Sound and Music preferences are saved in
 * PlayerPrefs as 0 or 1. Every button is drawn with a custom style picked by index from the
 * assigned skin.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public Texture BG;
	public Texture ExitBG;
	public Texture HelpScreenT;
	public Texture SettingsBG;
	public bool exit;
	public bool helpScreen;
	public bool Settings;
	/// <summary>
	/// Its customStyles array is indexed from 0 to 8 and at 18 and 19, so it needs at least 20
	/// entries or OnGUI throws.
	/// </summary>
	public GUISkin skin;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnGUI ()
	{
		// GUI.skin is global GUI state, so it is set again on every OnGUI call before anything is
		// drawn.
		GUI.skin = skin;
		if (!exit && !helpScreen && !Settings) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), BG);
			// Rects are fractions of the screen size, so the layout scales with resolution. The
			// five 15%-wide buttons start at x = 0.10, 0.27, 0.44, 0.61 and 0.78, which leaves
			// gaps of 2% of the width.
			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.35f, Screen.width * 0.15f, Screen.height * 0.26f), string.Empty, skin.customStyles [0])) {
				// Loads the scene at build index 1.
				Application.LoadLevel (1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.35f, Screen.width * 0.15f, Screen.height * 0.26f), string.Empty, skin.customStyles [1])) {
				Settings = true;
			}
			if (GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.35f, Screen.width * 0.15f, Screen.height * 0.26f), string.Empty, skin.customStyles [2])) {
				Application.OpenURL ("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.game");
			}
			if (GUI.Button (new Rect (Screen.width * 0.61f, Screen.height * 0.35f, Screen.width * 0.15f, Screen.height * 0.26f), string.Empty, skin.customStyles [3])) {
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio&hl=en");
			}
			if (GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.35f, Screen.width * 0.15f, Screen.height * 0.26f), string.Empty, skin.customStyles [4])) {
				helpScreen = true;
			}
			if (GUI.Button (new Rect (Screen.width * 0.80f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, skin.customStyles [5])) {
				exit = true;
			}
		}
		// These are separate ifs rather than else branches, so a flag set by a button above draws
		// its screen in the same pass.
		if (Settings) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), SettingsBG);
			// GetInt returns 0 for a missing key, so Sound starts in the state shown with style
			// 18. A stored value other than 0 or 1 draws no button.
			if (PlayerPrefs.GetInt ("Sound") == 1) {
				if (GUI.Button (new Rect (Screen.width * 0.68f, Screen.height * 0.275f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty, skin.customStyles [19])) {
					PlayerPrefs.SetInt ("Sound", 0);
				}
			}
			if (PlayerPrefs.GetInt ("Music") == 1) {
				if (GUI.Button (new Rect (Screen.width * 0.68f, Screen.height * 0.415f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty, skin.customStyles [19])) {
					PlayerPrefs.SetInt ("Music", 0);
				}
			}
			if (PlayerPrefs.GetInt ("Sound") == 0) {
				if (GUI.Button (new Rect (Screen.width * 0.68f, Screen.height * 0.275f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty, skin.customStyles [18])) {
					PlayerPrefs.SetInt ("Sound", 1);
				}
			}
			if (PlayerPrefs.GetInt ("Music") == 0) {
				if (GUI.Button (new Rect (Screen.width * 0.68f, Screen.height * 0.415f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty, skin.customStyles [18])) {
					PlayerPrefs.SetInt ("Music", 1);
				}
			}
			if (GUI.Button (new Rect (Screen.width * 0.80f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, skin.customStyles [6])) {
				Settings = false;
			}
		}
		if (helpScreen) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), HelpScreenT);
			// The help screen has no button and closes only on the Escape key.
			if (Input.GetKey (KeyCode.Escape)) {
				helpScreen = false;
			}
		}
		if (exit) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), ExitBG);
			if (GUI.Button (new Rect (Screen.width * 0.80f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, skin.customStyles [6])) {
				exit = false;
			}
			// This button quits the application. The back button and the button to its right both
			// just clear exit.
			if (GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.3f), string.Empty, skin.customStyles [7])) {
				Application.Quit ();
			}
			if (GUI.Button (new Rect (Screen.width * 0.52f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.3f), string.Empty, skin.customStyles [8])) {
				exit = false;
			}
		}
	}
}
