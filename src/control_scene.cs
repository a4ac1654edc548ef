/*
 * Runs a timed scene handoff. Seven seconds after Start, OnGUI shows the text object and a button.
 * A click shows the reporter scene, and four seconds later activate2 switches to the main game.
 */
using UnityEngine;

public class control_scene : MonoBehaviour {
	
	public GameObject main_game;
	public GameObject mission_scene;
	public GameObject reporter_scene;
	public GameObject text;

	bool turn_game;
	bool turn_repoter;
	bool turn_mission;
	bool text_type;
	public GUISkin skin;

	// Use this for initialization
	void Start () {
		turn_game = false;
		text_type=false;
		text.SetActive (false);
		Invoke ("activate", 7);
	}
	
	// Update is called once per frame
	void Update ()
	{

				// Flags are checked in the order mission, reporter, game; with none set, nothing
				// changes.
				if (turn_mission) {
						main_game.SetActive (false);
						reporter_scene.SetActive (false);
						mission_scene.SetActive (true);
						
				} 
				else if (turn_repoter) {
						main_game.SetActive (false);
						reporter_scene.SetActive (true);
						mission_scene.SetActive (false);
						text.SetActive(false);
						
						Invoke ("activate2", 4);
				} else if (turn_game) {
						main_game.SetActive (true);
						reporter_scene.SetActive (false);
						mission_scene.SetActive (false);
						text.SetActive(false);
				}
		
	}

	void activate ()
	{
		text_type = true;
	}

	void activate2 ()
	{
		turn_game=true;
		turn_mission= false;
		turn_repoter=false;

	}

	void OnGUI()
	{
		if (text_type) {
			text.SetActive (true);
			// Button sits 45% across and 60% down, sized 15% by 10% of the screen, styled with the
			// skin's fourth custom style.
			if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.6f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, skin.customStyles [3])) {
				turn_repoter = true;
				turn_game = false;
				turn_mission = false;
				text.SetActive (false);
				text_type = false;
			}
	
		}
	}
}
