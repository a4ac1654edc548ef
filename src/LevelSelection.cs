/*
 * Draws a full-screen level picker that shows one of four levels at a time, chosen by Levels,
 * which the arrow buttons keep within 1 to 4. Update reads completion flags from PlayerPrefs and
 * unlocks the next level. An unlocked level's picture is a button that starts Load and loads scene
 * Levels+1. A locked level is drawn under a lock overlay. The exit button returns to scene 0.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class LevelSelection : MonoBehaviour {

	public Texture BG;
	public GUISkin skin;
	public Texture L1;
	public Texture L2;
	public Texture L3;
	public Texture L4;
	public Texture L1T;
	public Texture L2T;
	public Texture L3T;
	public Texture L4T;
	public Texture Locked;
	public Texture UnLocked;
	public Texture LockScreen;
	/// <summary>
	/// Level 1 starts unlocked, while levels 2 to 4 start locked until Update finds the previous
	/// level's completion flag.
	/// </summary>
	private bool L1Locked;
	private bool L2Locked = true;
	private bool L3Locked = true;
	private bool L4Locked = true;
	/// <summary>
	/// This is the 1-based page on show. A value outside 1 to 4 set in the Inspector draws no level
	/// panel until an arrow button brings it back into range.
	/// </summary>
	public int Levels = 1;

	// Use this for initialization
	void Start () {

	
	}
	/// <summary>
	/// Flags are only ever cleared here and never set back to true. Once a completion key reads 1,
	/// that level stays unlocked for this object's lifetime.
	/// </summary>
	void Update()
	{

					// GetInt returns 0 for a missing key, so with no saved progress levels 2 to 4
					// stay locked.
					if (PlayerPrefs.GetInt ("L1Completed") == 1) {
						
								L2Locked = false;
						}
					if (PlayerPrefs.GetInt ("L2Completed") == 1) {

						L3Locked = false;
				}
		if (PlayerPrefs.GetInt("L3Completed") == 1) 
		{
			
			L4Locked = false;
		}
	}
	void OnGUI()
	{
		GUI.skin = skin;
		// The background is drawn first so every later texture and button lands on top of it.
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height), BG);

				if (Levels == 1) {
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f), L1T);
							// The locked layout draws the lock badge, then the level picture, then
							// LockScreen over the same rectangle so it covers the picture.
							if (L1Locked == true) {
									GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), Locked);
									GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L1);
									GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
							} else {
									GUI.DrawTexture (new Rect (Screen.width * 0.60f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), UnLocked);

											// The picture becomes a button with an empty label,
											// styled by custom style 14 (15 to 17 for the other
											// levels). A click loads scene Levels+1, for example
											// level 1 to scene 2.
											if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles [14])) {
													StartCoroutine (Load ());
													Application.LoadLevel(2);
											}

							}
				} else if (Levels == 2) {
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f), L2T);
				if (L2Locked == true) {
					GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), Locked);
					GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L2);
					GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
				} else {
					GUI.DrawTexture (new Rect (Screen.width * 0.60f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), UnLocked);
					if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles [15])) {
						StartCoroutine (Load ());
						Application.LoadLevel (3);
					}
					
				}
				} else if (Levels == 3) {
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f), L3T);
					if (L3Locked == true) {
						GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), Locked);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L3);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
					} else {
						GUI.DrawTexture (new Rect (Screen.width * 0.60f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), UnLocked);
						if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles [16])) {
							StartCoroutine (Load ());
							Application.LoadLevel (4);
						}
						
					}

				} else if (Levels == 4) {
						GUI.DrawTexture (new Rect (Screen.width * 0.44f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.055f), L4T);
					if (L4Locked == true) {
						GUI.DrawTexture (new Rect (Screen.width * 0.62f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), Locked);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), L4);
						GUI.DrawTexture (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), LockScreen);
					} else {
						GUI.DrawTexture (new Rect (Screen.width * 0.60f, Screen.height * 0.64f, Screen.width * 0.10f, Screen.height * 0.04f), UnLocked);
						if (GUI.Button (new Rect (Screen.width * 0.29f, Screen.height * 0.28f, Screen.width * 0.42f, Screen.height * 0.35f), string.Empty, skin.customStyles [17])) {
							StartCoroutine (Load ());
							Application.LoadLevel (5);
						}
						
					}

				}// end level checks

		// The left arrow decrements and then clamps, so pressing it on page 1 gives 0 and then
		// back to 1.
		if (GUI.Button (new Rect (Screen.width * 0.12f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.height * 0.120f), string.Empty, skin.customStyles [12])) {
						Levels--;
						if (Levels <= 1) {
								Levels = 1;
						}
				}
		// The right arrow clamps the same way, so pressing it on page 4 gives 5 and then back to
		// 4.
		if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.height * 0.120f), string.Empty, skin.customStyles [13])) {
			Levels++;
			if(Levels >= 4)
			{
				Levels = 4;
			}
		}
		//exit button
	
		if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.9f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, skin.customStyles [6])) 
		{
			Application.LoadLevel(0);
		}


	}

	/// <summary>
	/// Shows the small handheld activity indicator, then suspends before requesting scene 1.
	/// </summary>
	IEnumerator Load()
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator ();
		// Even a zero-second wait suspends the coroutine, so the load below happens on a later
		// frame rather than during the click.
		yield return new WaitForSeconds (0f); 
		Application.LoadLevel(1);
	}
}
